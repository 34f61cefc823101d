<?xml version="1.0" encoding="utf-8"?>
<!-- The SD21 servo controller's page: its state and the form its HttpPost handler reads (key = Position|Min|Max|Home|Speed-<servo>, value). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>SD21 Hardware</title></head>
      <body>
        <h1>SD21 Hardware</h1>
        <table border="1">
          <tr><td>I2CAddress</td><td><xsl:value-of select="*[local-name()='I2CAddress']"/></td></tr>
          <tr><td>SoftwareRevision</td><td><xsl:value-of select="*[local-name()='SoftwareRevision']"/></td></tr>
          <tr><td>BatteryVolts</td><td><xsl:value-of select="*[local-name()='BatteryVolts']"/></td></tr>
          <tr><td>Timestamp</td><td><xsl:value-of select="*[local-name()='Timestamp']"/></td></tr>
        </table>
        <h2>Servos</h2>
        <table border="1">
          <tr><th>Servo</th><th>Speed</th><th>Position</th><th>Home</th><th>Min</th><th>Max</th><th>Set</th></tr>
          <xsl:for-each select="*[local-name()='Servos']/*">
            <xsl:variable name="i" select="position() - 1"/>
            <tr>
              <td><xsl:value-of select="$i"/></td>
              <td><xsl:value-of select="*[local-name()='Speed']"/></td>
              <td><xsl:value-of select="*[local-name()='Position']"/></td>
              <td><xsl:value-of select="*[local-name()='Home']"/></td>
              <td><xsl:value-of select="*[local-name()='Min']"/></td>
              <td><xsl:value-of select="*[local-name()='Max']"/></td>
              <td>
                <form method="post">
                  <select name="key">
                    <option value="Position-{$i}">Position</option>
                    <option value="Speed-{$i}">Speed</option>
                    <option value="Home-{$i}">Home</option>
                    <option value="Min-{$i}">Min</option>
                    <option value="Max-{$i}">Max</option>
                  </select>
                  <input type="text" name="value" size="6"/>
                  <input type="submit" value="Set"/>
                </form>
              </td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

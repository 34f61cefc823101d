<?xml version="1.0" encoding="utf-8"?>
<!-- The SRF235 hardware service's page: its modules and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>SRF235 Hardware</title></head>
      <body>
        <h1>SRF235 Hardware</h1>
        <table border="1">
          <tr><th>I2CAddress</th><th>Range (cm)</th><th>Timestamp</th><th>EnablePolling</th><th>PollDelay (ms)</th></tr>
          <xsl:for-each select="*[local-name()='Modules']/*">
            <tr>
              <td><xsl:value-of select="*[local-name()='I2CAddress']"/></td>
              <td><xsl:value-of select="*[local-name()='Range']"/></td>
              <td><xsl:value-of select="*[local-name()='Timestamp']"/></td>
              <td>
                <form method="post">
                  <input type="hidden" name="I2CAddress" value="{*[local-name()='I2CAddress']}"/>
                  <input type="hidden" name="EnablePollingChange" value="true"/>
                  <input type="checkbox" name="EnablePolling"><xsl:if test="*[local-name()='EnablePolling']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input>
                  <input type="submit" value="Set"/>
                </form>
              </td>
              <td>
                <form method="post">
                  <input type="hidden" name="I2CAddress" value="{*[local-name()='I2CAddress']}"/>
                  <input type="text" name="PollDelay" value="{*[local-name()='PollDelay']}"/>
                  <input type="submit" value="Set"/>
                </form>
              </td>
            </tr>
          </xsl:for-each>
        </table>
        <form method="post">New I2C address of the first module (224..254, even) <input type="text" name="NewI2CAddress"/><input type="submit" value="Change"/></form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

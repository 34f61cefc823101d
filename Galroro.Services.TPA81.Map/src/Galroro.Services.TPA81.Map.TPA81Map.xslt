<?xml version="1.0" encoding="utf-8"?>
<!-- The TPA81 map's page: each module's hottest cell and its 8 x 32 heat map. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>TPA81 Map</title></head>
      <body>
        <h1>TPA81 Map</h1>
        <xsl:for-each select="*[local-name()='SphericalMaps']/*">
          <h2>Module <xsl:value-of select="*[local-name()='I2CAddress']"/></h2>
          <table border="1">
            <tr><td>LastContact</td><td><xsl:value-of select="*[local-name()='LastContact']"/></td></tr>
            <tr><td>AmbientTemperature</td><td><xsl:value-of select="*[local-name()='AmbientTemperature']"/></td></tr>
            <tr><td>ServoRange</td><td><xsl:value-of select="*[local-name()='ServoRange']"/></td></tr>
            <tr><td>MaxTemp</td><td><xsl:value-of select="*[local-name()='MaxTemp']"/></td></tr>
            <tr><td>MaxTempHPos</td><td><xsl:value-of select="*[local-name()='MaxTempHPos']"/></td></tr>
            <tr><td>MaxTempVPos</td><td><xsl:value-of select="*[local-name()='MaxTempVPos']"/></td></tr>
            <tr><td>MaxTempHAngle</td><td><xsl:value-of select="*[local-name()='MaxTempHAngle']"/></td></tr>
            <tr><td>MaxTempVAngle</td><td><xsl:value-of select="*[local-name()='MaxTempVAngle']"/></td></tr>
          </table>
          <table border="1">
            <xsl:for-each select="*[local-name()='PolarMaps']/*">
              <tr><xsl:for-each select="*[local-name()='Readings']/*"><td><xsl:value-of select="."/></td></xsl:for-each></tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

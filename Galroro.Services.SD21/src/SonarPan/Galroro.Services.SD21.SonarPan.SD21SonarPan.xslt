<?xml version="1.0" encoding="utf-8"?>
<!-- The SD21 sonar pan's page: its state, a radar map per sonar and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>SD21 Sonar Pan</title></head>
      <body>
        <h1>SD21 Sonar Pan</h1>
        <table border="1">
          <tr><td>Enabled</td><td><xsl:value-of select="*[local-name()='Enabled']"/></td></tr>
          <tr><td>ServoChannel</td><td><xsl:value-of select="*[local-name()='ServoChannel']"/></td></tr>
          <tr><td>PanTime</td><td><xsl:value-of select="*[local-name()='PanTime']"/></td></tr>
          <tr><td>MinPulseWidth</td><td><xsl:value-of select="*[local-name()='MinPulseWidth']"/></td></tr>
          <tr><td>MaxPulseWidth</td><td><xsl:value-of select="*[local-name()='MaxPulseWidth']"/></td></tr>
          <tr><td>PanningRight</td><td><xsl:value-of select="*[local-name()='PanningRight']"/></td></tr>
          <tr><td>StartTime</td><td><xsl:value-of select="*[local-name()='StartTime']"/></td></tr>
          <tr><td>Timestamp</td><td><xsl:value-of select="*[local-name()='Timestamp']"/></td></tr>
          <tr><td>DrawScale</td><td><xsl:value-of select="*[local-name()='DrawScale']"/></td></tr>
          <tr><td>HardwareIdentifiers</td><td><xsl:for-each select="*[local-name()='HardwareIdentifiers']/*"><xsl:if test="position() &gt; 1">,</xsl:if><xsl:value-of select="."/></xsl:for-each></td></tr>
          <tr><td>OutputHardwareIdentifier</td><td><xsl:value-of select="*[local-name()='OutputHardwareIdentifier']"/></td></tr>
          <tr><td>ServoPose</td><td><xsl:for-each select="*[local-name()='ServoPose']//*[not(*)]"><xsl:value-of select="local-name(..)"/>.<xsl:value-of select="local-name()"/>=<xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
          <tr><td>SonarState</td><td><xsl:for-each select="*[local-name()='SonarState']//*[not(*)]"><xsl:value-of select="local-name()"/>=<xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
        </table>
        <h2>Sonars</h2>
        <xsl:for-each select="*[local-name()='Sonars']/*">
          <h3>Sonar <xsl:value-of select="position() - 1"/>: <xsl:value-of select="*[local-name()='State']/*[local-name()='HardwareIdentifier']"/></h3>
          <p>Readings (cm): <xsl:for-each select="*[local-name()='DistanceMeasurements']/*"><xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></p>
          <img src="/sd21sonarpan/map{position() - 1}.png"/>
        </xsl:for-each>
        <h2>Settings</h2>
        <form method="post">
          <!-- the handler enables when it reads False: the button sends the current setting to switch it -->
          <input type="hidden" name="Enabled">
            <xsl:attribute name="value"><xsl:choose><xsl:when test="*[local-name()='Enabled']='true'">True</xsl:when><xsl:otherwise>False</xsl:otherwise></xsl:choose></xsl:attribute>
          </input>
          <input type="submit"><xsl:attribute name="value"><xsl:choose><xsl:when test="*[local-name()='Enabled']='true'">Disable</xsl:when><xsl:otherwise>Enable</xsl:otherwise></xsl:choose></xsl:attribute></input>
        </form>
        <form method="post">
          PanTime <input type="text" name="PanTime" value="{*[local-name()='PanTime']}"/>
          MinPulseWidth <input type="text" name="MinPulseWidth" value="{*[local-name()='MinPulseWidth']}"/>
          MaxPulseWidth <input type="text" name="MaxPulseWidth" value="{*[local-name()='MaxPulseWidth']}"/>
          ServoChannel <input type="text" name="ServoChannel" value="{*[local-name()='ServoChannel']}"/>
          <input type="submit" value="Set"/>
        </form>
        <form method="post">DrawScale <input type="text" name="DrawScale" value="{*[local-name()='DrawScale']}"/><input type="submit" value="Set"/></form>
        <form method="post">HardwareIdentifier (comma separated) <input type="text" name="HardwareIdentifier"/><input type="submit" value="Set"/></form>
        <form method="post">
          ServoOrientation (x,y,z,w) <input type="text" name="ServoOrientation"/>
          ServoPosition (x,y,z) <input type="text" name="ServoPosition"/>
          <input type="submit" value="Set"/>
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

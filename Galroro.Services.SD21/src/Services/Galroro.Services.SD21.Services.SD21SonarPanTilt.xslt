<?xml version="1.0" encoding="utf-8"?>
<!-- The SD21 sonar pan-tilt's page: its state, its radar map and the forms its HttpPost handler reads (one setting per form). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template name="field">
    <xsl:param name="name"/>
    <form method="post"><xsl:value-of select="$name"/><xsl:text> </xsl:text><input type="text" name="{$name}" value="{*[local-name()=$name]}"/><input type="submit" value="Set"/></form>
  </xsl:template>
  <xsl:template match="/*">
    <html>
      <head><title>SD21 Sonar Pan-Tilt</title></head>
      <body>
        <h1>SD21 Sonar Pan-Tilt</h1>
        <table border="1">
          <xsl:for-each select="*[not(*) and not(local-name()='DistanceMeasurements' or local-name()='Timestamps')]">
            <tr><td><xsl:value-of select="local-name()"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
          <tr><td>SonarPose</td><td><xsl:for-each select="*[local-name()='SonarPose']//*[not(*)]"><xsl:value-of select="local-name(..)"/>.<xsl:value-of select="local-name()"/>=<xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
          <tr><td>DistanceMeasurements (cm)</td><td><xsl:for-each select="*[local-name()='DistanceMeasurements']/*"><xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
        </table>
        <img src="/sd21sonarpantilt/map.png"/>
        <h2>Settings</h2>
        <form method="post">
          <input type="hidden" name="EnabledChange" value="true"/>
          <input type="checkbox" name="Enabled"><xsl:if test="*[local-name()='Enabled']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Enabled
          <input type="submit" value="Set"/>
        </form>
        <xsl:call-template name="field"><xsl:with-param name="name">DrawScale</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">PanTime</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">PanMin</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">PanMax</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">TiltMin</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">TiltMax</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">AngularRange</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">AngularResolution</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">PanServoChannel</xsl:with-param></xsl:call-template>
        <xsl:call-template name="field"><xsl:with-param name="name">TiltServoChannel</xsl:with-param></xsl:call-template>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

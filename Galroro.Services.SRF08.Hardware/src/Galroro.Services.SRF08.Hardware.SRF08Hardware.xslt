<?xml version="1.0" encoding="utf-8"?>
<!-- The SRF08 hardware service's page: its state and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>SRF08 Hardware</title></head>
      <body>
        <h1>SRF08 Hardware</h1>
        <table border="1">
          <tr><td>EnableBroadcastPolling</td><td><xsl:value-of select="*[local-name()='EnableBroadcastPolling']"/></td></tr>
          <tr><td>BroadcastPollDelay</td><td><xsl:value-of select="*[local-name()='BroadcastPollDelay']"/></td></tr>
        </table>
        <form method="post">
          <input type="hidden" name="EnableBroadcastPollingChange" value="true"/>
          <input type="checkbox" name="EnableBroadcastPolling"><xsl:if test="*[local-name()='EnableBroadcastPolling']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Broadcast polling
          <input type="submit" value="Set"/>
        </form>
        <form method="post">BroadcastPollDelay <input type="text" name="BroadcastPollDelay" value="{*[local-name()='BroadcastPollDelay']}"/><input type="submit" value="Set"/></form>
        <form method="post">NewI2CAddress (one module only) <input type="text" name="NewI2CAddress"/><input type="submit" value="Change"/></form>
        <h2>Modules</h2>
        <xsl:for-each select="*[local-name()='Modules']/*">
          <xsl:variable name="address" select="*[local-name()='I2CAddress']"/>
          <xsl:variable name="position" select="*[local-name()='Pose']/*[local-name()='Position']"/>
          <xsl:variable name="orientation" select="*[local-name()='Pose']/*[local-name()='Orientation']"/>
          <table border="1">
            <tr><td>I2CAddress</td><td><xsl:value-of select="$address"/></td></tr>
            <tr><td>Range</td><td><xsl:value-of select="*[local-name()='Range']"/></td></tr>
            <tr><td>Light</td><td><xsl:value-of select="*[local-name()='Light']"/></td></tr>
            <tr><td>Timestamp</td><td><xsl:value-of select="*[local-name()='Timestamp']"/></td></tr>
            <tr><td>EnablePolling</td><td><xsl:value-of select="*[local-name()='EnablePolling']"/></td></tr>
            <tr><td>PollDelay</td><td><xsl:value-of select="*[local-name()='PollDelay']"/></td></tr>
          </table>
          <form method="post">
            <input type="hidden" name="I2CAddress" value="{$address}"/>
            <input type="hidden" name="EnablePollingChange" value="true"/>
            <input type="checkbox" name="EnablePolling"><xsl:if test="*[local-name()='EnablePolling']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Polling
            <input type="submit" value="Set"/>
          </form>
          <form method="post">
            <input type="hidden" name="I2CAddress" value="{$address}"/>
            PollDelay <input type="text" name="PollDelay" value="{*[local-name()='PollDelay']}"/><input type="submit" value="Set"/>
          </form>
          <form method="post">
            <input type="hidden" name="I2CAddress" value="{$address}"/>
            FriendlyName <input type="text" name="FriendlyName" value="{*[local-name()='FriendlyName']}"/>
            MaxDistance <input type="text" name="MaxDistance" value="{*[local-name()='MaxDistance']}"/>
            AngularRange <input type="text" name="AngularRange" value="{*[local-name()='AngularRange']}"/>
            AngularResolution <input type="text" name="AngularResolution" value="{*[local-name()='AngularResolution']}"/>
            PositionX <input type="text" name="PositionX" value="{$position/*[local-name()='X']}"/>
            PositionY <input type="text" name="PositionY" value="{$position/*[local-name()='Y']}"/>
            PositionZ <input type="text" name="PositionZ" value="{$position/*[local-name()='Z']}"/>
            OrientationX <input type="text" name="OrientationX" value="{$orientation/*[local-name()='X']}"/>
            OrientationY <input type="text" name="OrientationY" value="{$orientation/*[local-name()='Y']}"/>
            OrientationZ <input type="text" name="OrientationZ" value="{$orientation/*[local-name()='Z']}"/>
            OrientationW <input type="text" name="OrientationW" value="{$orientation/*[local-name()='W']}"/>
            <input type="submit" value="Set"/>
          </form>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

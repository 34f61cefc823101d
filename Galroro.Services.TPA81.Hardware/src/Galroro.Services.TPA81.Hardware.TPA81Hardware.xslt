<?xml version="1.0" encoding="utf-8"?>
<!-- The TPA81 hardware service's page: its state and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>TPA81 Hardware</title></head>
      <body>
        <h1>TPA81 Hardware</h1>
        <xsl:for-each select="*[local-name()='Modules']/*">
          <xsl:variable name="i" select="position()"/>
          <xsl:variable name="config" select="../../*[local-name()='Configs']/*[$i]"/>
          <h2>Module <xsl:value-of select="*[local-name()='I2CAddress']"/></h2>
          <table border="1">
            <tr><td>SoftwareRevision</td><td><xsl:value-of select="*[local-name()='SoftwareRevision']"/></td></tr>
            <tr><td>AmbientTemperature</td><td><xsl:value-of select="*[local-name()='AmbientTemperature']"/></td></tr>
            <tr><td>Pixels</td><td><xsl:for-each select="*[local-name()='Pixels']/*"><xsl:value-of select="."/><xsl:text> </xsl:text></xsl:for-each></td></tr>
            <tr><td>ServoPosition</td><td><xsl:value-of select="*[local-name()='ServoPosition']"/></td></tr>
            <tr><td>ServoRange</td><td><xsl:value-of select="*[local-name()='ServoRange']"/></td></tr>
            <tr><td>LastContact</td><td><xsl:value-of select="*[local-name()='LastContact']"/></td></tr>
            <tr><td>EnablePolling</td><td><xsl:value-of select="$config/*[local-name()='EnablePolling']"/></td></tr>
            <tr><td>EnablePanning</td><td><xsl:value-of select="$config/*[local-name()='EnablePanning']"/></td></tr>
            <tr><td>IsPanningRight</td><td><xsl:value-of select="$config/*[local-name()='IsPanningRight']"/></td></tr>
            <tr><td>PollDelay</td><td><xsl:value-of select="$config/*[local-name()='PollDelay']"/></td></tr>
          </table>
          <form method="post">
            <input type="hidden" name="I2CAddress" value="{*[local-name()='I2CAddress']}"/>
            <input type="hidden" name="EnablePollingChange" value="true"/>
            <input type="checkbox" name="EnablePolling"><xsl:if test="$config/*[local-name()='EnablePolling']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Polling
            <input type="hidden" name="EnablePanningChange" value="true"/>
            <input type="checkbox" name="EnablePanning"><xsl:if test="$config/*[local-name()='EnablePanning']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Panning
            ServoPosition (0-31) <input type="text" name="ServoPosition" size="3"/>
            ServoRange (20-120) <input type="text" name="ServoRange" size="3"/>
            PollDelay (ms) <input type="text" name="PollDelay" size="5" value="{$config/*[local-name()='PollDelay']}"/>
            <input type="submit" value="Set"/>
          </form>
        </xsl:for-each>
        <form method="post">New I2C address (208-222, even) <input type="text" name="NewI2CAddress" size="3"/><input type="submit" value="Change"/></form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

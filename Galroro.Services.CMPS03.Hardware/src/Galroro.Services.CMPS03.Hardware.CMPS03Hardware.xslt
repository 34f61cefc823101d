<?xml version="1.0" encoding="utf-8"?>
<!-- The CMPS03 compass service's page: its state and the form its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>CMPS03 Hardware</title></head>
      <body>
        <h1>CMPS03 Hardware</h1>
        <table border="1">
          <tr><td>I2CAddress</td><td><xsl:value-of select="*[local-name()='I2CAddress']"/></td></tr>
          <tr><td>EnablePolling</td><td><xsl:value-of select="*[local-name()='EnablePolling']"/></td></tr>
          <tr><td>PollDelay</td><td><xsl:value-of select="*[local-name()='PollDelay']"/></td></tr>
          <tr><td>Timestamp</td><td><xsl:value-of select="*[local-name()='Timestamp']"/></td></tr>
          <tr><td>Reading</td><td><xsl:value-of select="*[local-name()='Reading']"/></td></tr>
        </table>
        <form method="post">
          <input type="hidden" name="EnablePollingChange" value="true"/>
          <input type="checkbox" name="EnablePolling"><xsl:if test="*[local-name()='EnablePolling']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Polling
          PollDelay <input type="text" name="PollDelay" value="{*[local-name()='PollDelay']}"/> ms (at least 10)
          <input type="submit" value="Set"/>
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

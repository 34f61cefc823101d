<?xml version="1.0" encoding="utf-8"?>
<!-- The SP03 speech board's page: its state and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>SP03 Hardware</title></head>
      <body>
        <h1>SP03 Hardware</h1>
        <table border="1">
          <tr><td>I2CAddress</td><td><xsl:value-of select="*[local-name()='I2CAddress']"/></td></tr>
          <tr><td>SpeechText</td><td><xsl:value-of select="*[local-name()='SpeechText']"/></td></tr>
          <tr><td>Volume</td><td><xsl:value-of select="*[local-name()='Volume']"/></td></tr>
          <tr><td>Pitch</td><td><xsl:value-of select="*[local-name()='Pitch']"/></td></tr>
          <tr><td>Rate</td><td><xsl:value-of select="*[local-name()='Rate']"/></td></tr>
        </table>
        <form method="post">
          Volume <input type="text" name="SetVolume" value="{*[local-name()='Volume']}"/>
          Pitch <input type="text" name="SetPitch" value="{*[local-name()='Pitch']}"/>
          Rate <input type="text" name="SetRate" value="{*[local-name()='Rate']}"/>
          <input type="submit" value="Set"/>
        </form>
        <form method="post">Text <input type="text" name="SayText" size="81"/><input type="submit" value="Say"/></form>
        <form method="post">Phrase (1-30) <input type="text" name="SayPhrase"/><input type="submit" name="SayPhraseBtn" value="Say phrase"/></form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

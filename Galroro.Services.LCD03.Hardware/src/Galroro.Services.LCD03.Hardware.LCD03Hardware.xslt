<?xml version="1.0" encoding="utf-8"?>
<!-- The LCD03 display service's page: its state and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>LCD03 Hardware</title></head>
      <body>
        <h1>LCD03 Hardware</h1>
        <table border="1">
          <tr><td>DisplayText</td><td><xsl:value-of select="*[local-name()='DisplayText']"/></td></tr>
          <tr><td>BackLight</td><td><xsl:value-of select="*[local-name()='BackLight']"/></td></tr>
        </table>
        <form method="post">BackLight <select name="BackLight"><option>true</option><option>false</option></select><input type="submit" value="Set"/></form>
        <form method="post">DisplayText (\r new line, \t tab, \d down, \u up) <input type="text" name="DisplayText" size="60" value="{*[local-name()='DisplayText']}"/><input type="submit" value="Show"/></form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

<?xml version="1.0" encoding="utf-8"?>
<!-- The MD23 hardware service's page: its state and the forms its HttpPost handler reads
     (only the first of power, delay, mode and action that a form sends is acted on). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>MD23 Hardware</title></head>
      <body>
        <h1>MD23 Hardware</h1>
        <table border="1">
          <tr><td>I2CAddress</td><td><xsl:value-of select="*[local-name()='I2CAddress']"/></td></tr>
          <tr><td>Enabled</td><td><xsl:value-of select="*[local-name()='Enabled']"/></td></tr>
          <tr><td>Delay</td><td><xsl:value-of select="*[local-name()='Delay']"/></td></tr>
          <tr><td>Timestamp</td><td><xsl:value-of select="*[local-name()='Timestamp']"/></td></tr>
          <tr><td>Mode</td><td><xsl:value-of select="*[local-name()='Mode']"/></td></tr>
          <tr><td>AutomaticSpeed</td><td><xsl:value-of select="*[local-name()='AutomaticSpeed']"/></td></tr>
          <tr><td>AutomaticMotorTimeout</td><td><xsl:value-of select="*[local-name()='AutomaticMotorTimeout']"/></td></tr>
          <tr><td>AccelerationRate</td><td><xsl:value-of select="*[local-name()='AccelerationRate']"/></td></tr>
          <tr><td>BatteryVoltage</td><td><xsl:value-of select="*[local-name()='BatteryVoltage']"/></td></tr>
        </table>
        <h2>Motors</h2>
        <table border="1">
          <tr><th>Power</th><th>Current</th><th>EncoderTicks</th></tr>
          <xsl:for-each select="*[local-name()='Motors']/*">
            <tr>
              <td><xsl:value-of select="*[local-name()='Power']"/></td>
              <td><xsl:value-of select="*[local-name()='Current']"/></td>
              <td><xsl:value-of select="*[local-name()='EncoderTicks']"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <input type="hidden" name="action" value="SetMotorPowers"/>
          Motor 1 <input type="text" name="motorpower1" value="128"/> Motor 2 <input type="text" name="motorpower2" value="128"/> (0..255, 128 stops)
          <input type="submit" value="Set motor powers"/>
        </form>
        <form method="post">Both motors <input type="text" name="power" value="128"/><input type="submit" value="Set power"/></form>
        <form method="post"><input type="hidden" name="action" value="Stop"/><input type="submit" value="Stop"/></form>
        <form method="post"><input type="hidden" name="action" value="ResetEncoders"/><input type="submit" value="Reset encoders"/></form>
        <form method="post">
          Mode <input type="text" name="mode" value="{*[local-name()='Mode']}"/> (0..3)
          Automatic speed <input type="text" name="automaticspeed" value="{*[local-name()='AutomaticSpeed']}"/>
          Automatic motor timeout <input type="text" name="automaticmotortimeout" value="{*[local-name()='AutomaticMotorTimeout']}"/>
          <input type="submit" value="Set configuration"/>
        </form>
        <form method="post">Poll delay (ms) <input type="text" name="delay" value="{*[local-name()='Delay']}"/><input type="submit" value="Set delay"/></form>
        <form method="post">
          <input type="hidden" name="action" value="EnableControl"/>
          Polling <select name="value"><option>true</option><option>false</option></select>
          <input type="submit" value="Enable"/>
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

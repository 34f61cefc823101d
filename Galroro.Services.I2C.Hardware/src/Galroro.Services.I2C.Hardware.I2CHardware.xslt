<?xml version="1.0" encoding="utf-8"?>
<!-- The I2C bus service's page: its state and the forms its HttpPost handler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/*">
    <html>
      <head><title>I2C Hardware</title></head>
      <body>
        <h1>I2C Hardware</h1>
        <table border="1">
          <tr><td>ComPort</td><td><xsl:value-of select="*[local-name()='ComPort']"/></td></tr>
          <tr><td>Initialised</td><td><xsl:value-of select="*[local-name()='Initialised']"/></td></tr>
          <tr><td>PortSpeed</td><td><xsl:value-of select="*[local-name()='PortSpeed']"/></td></tr>
          <tr><td>StopBitsValue</td><td><xsl:value-of select="*[local-name()='StopBitsValue']"/></td></tr>
          <tr><td>LastContact</td><td><xsl:value-of select="*[local-name()='LastContact']"/></td></tr>
          <tr><td>IsScanning</td><td><xsl:value-of select="*[local-name()='IsScanning']"/></td></tr>
          <tr><td>EnableHealthMonitoring</td><td><xsl:value-of select="*[local-name()='EnableHealthMonitoring']"/></td></tr>
          <tr><td>StartHardwareServices</td><td><xsl:value-of select="*[local-name()='StartHardwareServices']"/></td></tr>
        </table>
        <h2>Recent modules</h2>
        <table border="1">
          <tr><th>Name</th><th>Type</th><th>I2CAddress</th><th>Contract</th><th>ActiveService</th><th>Reads</th><th>Writes</th><th>Errors</th></tr>
          <xsl:for-each select="*[local-name()='RecentModules']/*">
            <tr>
              <td><xsl:value-of select="*[local-name()='Name']"/></td>
              <td><xsl:value-of select="*[local-name()='ModuleTypeName']"/></td>
              <td><xsl:value-of select="*[local-name()='I2CAddress']"/></td>
              <td><xsl:value-of select="*[local-name()='ModuleContract']"/></td>
              <td><xsl:value-of select="*[local-name()='ActiveService']"/></td>
              <td><xsl:value-of select="*[local-name()='ReadCount']"/></td>
              <td><xsl:value-of select="*[local-name()='WriteCount']"/></td>
              <td><xsl:value-of select="*[local-name()='ErrorCount']"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <form method="post"><input type="submit" name="Scan" value="Scan"/></form>
        <form method="post">ComPort <input type="text" name="ComPort" value="{*[local-name()='ComPort']}"/><input type="submit" value="Set"/></form>
        <form method="post">StopBits <select name="StopBitsValue"><option>One</option><option>Two</option></select><input type="submit" value="Set"/></form>
        <form method="post">
          <input type="hidden" name="EnableHealthMonitoringChange" value="true"/>
          <input type="checkbox" name="EnableHealthMonitoring"><xsl:if test="*[local-name()='EnableHealthMonitoring']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Health monitoring
          <input type="submit" value="Set"/>
        </form>
        <form method="post">
          <input type="hidden" name="StartHardwareServicesChange" value="true"/>
          <input type="checkbox" name="StartHardwareServices"><xsl:if test="*[local-name()='StartHardwareServices']='true'"><xsl:attribute name="checked">checked</xsl:attribute></xsl:if></input> Start hardware services
          <input type="submit" value="Set"/>
        </form>
        <form method="post">Start a service by contract <input type="text" name="ServiceContract" size="60"/><input type="submit" value="Start"/></form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>

<?xml version="1.0"?>
<!-- Help insight: a member's XML documentation (with the DisplayName attributes that
     DocumentationManager adds) as a small HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" omit-xml-declaration="yes"/>
  <xsl:template match="member">
    <html><body>
      <b><xsl:value-of select="@DisplayName"/></b>
      <p><xsl:apply-templates select="summary"/></p>
      <xsl:if test="param">
        <dl><xsl:for-each select="param"><dt><i><xsl:value-of select="@name"/></i></dt><dd><xsl:apply-templates/></dd></xsl:for-each></dl>
      </xsl:if>
      <xsl:if test="returns"><p>Returns: <xsl:apply-templates select="returns"/></p></xsl:if>
    </body></html>
  </xsl:template>
  <xsl:template match="see"><b><xsl:value-of select="@DisplayName"/></b></xsl:template>
  <xsl:template match="paramref"><i><xsl:value-of select="@name"/></i></xsl:template>
</xsl:stylesheet>

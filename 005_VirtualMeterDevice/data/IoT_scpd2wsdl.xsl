<?xml version="1.0" encoding="utf-8"?>
<!-- Turns the device's UPnP service descriptions (<services><scpd IoT:serviceid="urn">...</scpd>...</services>)
     into one WSDL: per service a port type and a SOAP binding, per action an operation with its
     in arguments as the request message and its out arguments as the response message. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:wsdl="http://schemas.xmlsoap.org/wsdl/" xmlns:soap="http://schemas.xmlsoap.org/wsdl/soap/"
    xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:tns="urn:IoT:wsdl">
  <xsl:output method="xml" indent="yes" />

  <xsl:template name="servicename">
    <xsl:value-of select="translate(@*[local-name()='serviceid'], ':.-', '___')" />
  </xsl:template>

  <xsl:template match="/">
    <wsdl:definitions name="IoTResource" targetNamespace="urn:IoT:wsdl">
      <xsl:for-each select="/*/*[local-name()='scpd']">
        <xsl:variable name="service"><xsl:call-template name="servicename" /></xsl:variable>
        <xsl:for-each select=".//*[local-name()='action']">
          <xsl:variable name="action" select="*[local-name()='name']" />
          <wsdl:message name="{$service}_{$action}">
            <xsl:for-each select=".//*[local-name()='argument'][*[local-name()='direction']='in']">
              <wsdl:part name="{*[local-name()='name']}" type="xsd:string" />
            </xsl:for-each>
          </wsdl:message>
          <wsdl:message name="{$service}_{$action}Response">
            <xsl:for-each select=".//*[local-name()='argument'][*[local-name()='direction']='out']">
              <wsdl:part name="{*[local-name()='name']}" type="xsd:string" />
            </xsl:for-each>
          </wsdl:message>
        </xsl:for-each>
        <wsdl:portType name="{$service}">
          <xsl:for-each select=".//*[local-name()='action']">
            <xsl:variable name="action" select="*[local-name()='name']" />
            <wsdl:operation name="{$action}">
              <wsdl:input message="tns:{$service}_{$action}" />
              <wsdl:output message="tns:{$service}_{$action}Response" />
            </wsdl:operation>
          </xsl:for-each>
        </wsdl:portType>
        <wsdl:binding name="{$service}_binding" type="tns:{$service}">
          <soap:binding style="rpc" transport="http://schemas.xmlsoap.org/soap/http" />
          <xsl:variable name="urn" select="@*[local-name()='serviceid']" />
          <xsl:for-each select=".//*[local-name()='action']">
            <wsdl:operation name="{*[local-name()='name']}">
              <soap:operation soapAction="{$urn}#{*[local-name()='name']}" />
              <wsdl:input><soap:body use="literal" namespace="{$urn}" /></wsdl:input>
              <wsdl:output><soap:body use="literal" namespace="{$urn}" /></wsdl:output>
            </wsdl:operation>
          </xsl:for-each>
        </wsdl:binding>
      </xsl:for-each>
    </wsdl:definitions>
  </xsl:template>
</xsl:stylesheet>

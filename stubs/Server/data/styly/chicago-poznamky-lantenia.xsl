<?xml version="1.0" encoding="utf-8"?>
<!-- Placeholder style file of the web services stand-in: Chicago (poznámky pod čarou) -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"/>

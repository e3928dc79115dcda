[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.1432")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.tuners.example/NXPFE/V4")]
public enum BaseAccessType : int
{
    [System.Xml.Serialization.XmlEnum("")]
    Item = 0,
    RW = 1,
    RO = 2,
    WO = 3,
    RWForbidden = 4,
    [System.Xml.Serialization.XmlEnum("RO-WriteForbidden")]
    ROWriteForbidden = 5,
    [System.Xml.Serialization.XmlEnum("WO-ReadForbidden")]
    WOReadForbidden = 6,
    [System.Xml.Serialization.XmlEnum("Not a register")]
    Notaregister = 7,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.1432")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.tuners.example/NXPFE/V4")]
public enum BaseContentTypeType : int
{
    Item = 0,
    Numeric = 1,
    BIT = 2,
    Button = 3,
    Text = 4,
    [System.Xml.Serialization.XmlEnum("???")]
    Item1 = 5,
    [System.Xml.Serialization.XmlEnum("")]
    Item2 = 6,
    Integer = 7,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.1432")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.tuners.example/NXPFE/V4")]
public enum I2CBusDeviceAddressType : int
{
    [System.Xml.Serialization.XmlEnum("7BITS_ADDRESS")]
    Item7BITS_ADDRESS = 0,
    [System.Xml.Serialization.XmlEnum("10BITS_ADDRESS")]
    Item10BITS_ADDRESS = 1,
}

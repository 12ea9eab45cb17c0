using System;
using System.Xml;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos", IsNullable=false)]
public partial class ControlesVolumetricos {
    
    private ControlesVolumetricosEXI[] eXIField;
    
    private ControlesVolumetricosREC rECField;
    
    private ControlesVolumetricosVTA vTAField;
    
    private ControlesVolumetricosTQS[] tQSField;
    
    private ControlesVolumetricosDIS[] dISField;
    
    private string versionField;
    
    private string rfcField;
    
    private string rfcProveedorSwField;
    
    private string claveClientePEMEXField;
    
    private string claveEstacionServicioField;
    
    private string selloField;
    
    private string noCertificadoField;
    
    private string certificadoField;
    
    private System.DateTime fechaYHoraCorteField;
    
    public ControlesVolumetricos() {
        this.versionField = "1.1";
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("EXI")]
    public ControlesVolumetricosEXI[] EXI {
        get {
            return this.eXIField;
        }
        set {
            this.eXIField = value;
        }
    }
    
    /// <remarks/>
    public ControlesVolumetricosREC REC {
        get {
            return this.rECField;
        }
        set {
            this.rECField = value;
        }
    }
    
    /// <remarks/>
    public ControlesVolumetricosVTA VTA {
        get {
            return this.vTAField;
        }
        set {
            this.vTAField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("TQS")]
    public ControlesVolumetricosTQS[] TQS {
        get {
            return this.tQSField;
        }
        set {
            this.tQSField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("DIS")]
    public ControlesVolumetricosDIS[] DIS {
        get {
            return this.dISField;
        }
        set {
            this.dISField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string rfc {
        get {
            return this.rfcField;
        }
        set {
            this.rfcField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string rfcProveedorSw {
        get {
            return this.rfcProveedorSwField;
        }
        set {
            this.rfcProveedorSwField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string claveClientePEMEX {
        get {
            return this.claveClientePEMEXField;
        }
        set {
            this.claveClientePEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string claveEstacionServicio {
        get {
            return this.claveEstacionServicioField;
        }
        set {
            this.claveEstacionServicioField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string sello {
        get {
            return this.selloField;
        }
        set {
            this.selloField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string noCertificado {
        get {
            return this.noCertificadoField;
        }
        set {
            this.noCertificadoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string certificado {
        get {
            return this.certificadoField;
        }
        set {
            this.certificadoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaYHoraCorte {
        get {
            return this.fechaYHoraCorteField;
        }
        set {
            this.fechaYHoraCorteField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosEXI {
    
    private int numeroTanqueField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    private uint volumenUtilField;
    
    private uint volumenFondajeField;
    
    private uint volumenAguaField;
    
    private uint volumenDisponibleField;
    
    private uint volumenExtraccionField;
    
    private uint volumenRecepcionField;
    
    private decimal temperaturaField;
    
    private System.DateTime fechaYHoraEstaMedicionField;
    
    private System.DateTime fechaYHoraMedicionAnteriorField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroTanque {
        get {
            return this.numeroTanqueField;
        }
        set {
            this.numeroTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenUtil {
        get {
            return this.volumenUtilField;
        }
        set {
            this.volumenUtilField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenFondaje {
        get {
            return this.volumenFondajeField;
        }
        set {
            this.volumenFondajeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenAgua {
        get {
            return this.volumenAguaField;
        }
        set {
            this.volumenAguaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenDisponible {
        get {
            return this.volumenDisponibleField;
        }
        set {
            this.volumenDisponibleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenExtraccion {
        get {
            return this.volumenExtraccionField;
        }
        set {
            this.volumenExtraccionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenRecepcion {
        get {
            return this.volumenRecepcionField;
        }
        set {
            this.volumenRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal temperatura {
        get {
            return this.temperaturaField;
        }
        set {
            this.temperaturaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaYHoraEstaMedicion {
        get {
            return this.fechaYHoraEstaMedicionField;
        }
        set {
            this.fechaYHoraEstaMedicionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaYHoraMedicionAnterior {
        get {
            return this.fechaYHoraMedicionAnteriorField;
        }
        set {
            this.fechaYHoraMedicionAnteriorField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosREC {
    
    private ControlesVolumetricosRECRECCabecera[] rECCabeceraField;
    
    private ControlesVolumetricosRECRECDetalle[] rECDetalleField;
    
    private ControlesVolumetricosRECRECDocumentos[] rECDocumentosField;
    
    private int totalRecepcionesField;
    
    private int totalDocumentosField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("RECCabecera")]
    public ControlesVolumetricosRECRECCabecera[] RECCabecera {
        get {
            return this.rECCabeceraField;
        }
        set {
            this.rECCabeceraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("RECDetalle")]
    public ControlesVolumetricosRECRECDetalle[] RECDetalle {
        get {
            return this.rECDetalleField;
        }
        set {
            this.rECDetalleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("RECDocumentos")]
    public ControlesVolumetricosRECRECDocumentos[] RECDocumentos {
        get {
            return this.rECDocumentosField;
        }
        set {
            this.rECDocumentosField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int totalRecepciones {
        get {
            return this.totalRecepcionesField;
        }
        set {
            this.totalRecepcionesField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int totalDocumentos {
        get {
            return this.totalDocumentosField;
        }
        set {
            this.totalDocumentosField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosRECRECCabecera {
    
    private int folioUnicoRecepcionField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    private int folioUnicoRelacionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRecepcion {
        get {
            return this.folioUnicoRecepcionField;
        }
        set {
            this.folioUnicoRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRelacion {
        get {
            return this.folioUnicoRelacionField;
        }
        set {
            this.folioUnicoRelacionField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosRECRECDetalle {
    
    private int folioUnicoRecepcionField;
    
    private int numeroDeTanqueField;
    
    private uint volumenInicialTanqueField;
    
    private uint volumenFinalTanqueField;
    
    private uint volumenRecepcionField;
    
    private decimal temperaturaField;
    
    private System.DateTime fechaYHoraRecepcionField;
    
    private int folioUnicoRelacionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRecepcion {
        get {
            return this.folioUnicoRecepcionField;
        }
        set {
            this.folioUnicoRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroDeTanque {
        get {
            return this.numeroDeTanqueField;
        }
        set {
            this.numeroDeTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenInicialTanque {
        get {
            return this.volumenInicialTanqueField;
        }
        set {
            this.volumenInicialTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenFinalTanque {
        get {
            return this.volumenFinalTanqueField;
        }
        set {
            this.volumenFinalTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenRecepcion {
        get {
            return this.volumenRecepcionField;
        }
        set {
            this.volumenRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal temperatura {
        get {
            return this.temperaturaField;
        }
        set {
            this.temperaturaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaYHoraRecepcion {
        get {
            return this.fechaYHoraRecepcionField;
        }
        set {
            this.fechaYHoraRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRelacion {
        get {
            return this.folioUnicoRelacionField;
        }
        set {
            this.folioUnicoRelacionField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosRECRECDocumentos {
    
    private int folioUnicoRecepcionField;
    
    private string terminalAlmacenamientoYDistribucionField;
    
    private ControlesVolumetricosRECRECDocumentosTipoDocumento tipoDocumentoField;
    
    private System.DateTime fechaDocumentoField;
    
    private string folioDocumentoRecepcionField;
    
    private uint volumenDocumentadoPEMEXField;
    
    private string claveVehiculoField;
    
    private int folioUnicoRelacionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRecepcion {
        get {
            return this.folioUnicoRecepcionField;
        }
        set {
            this.folioUnicoRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string terminalAlmacenamientoYDistribucion {
        get {
            return this.terminalAlmacenamientoYDistribucionField;
        }
        set {
            this.terminalAlmacenamientoYDistribucionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ControlesVolumetricosRECRECDocumentosTipoDocumento tipoDocumento {
        get {
            return this.tipoDocumentoField;
        }
        set {
            this.tipoDocumentoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaDocumento {
        get {
            return this.fechaDocumentoField;
        }
        set {
            this.fechaDocumentoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string folioDocumentoRecepcion {
        get {
            return this.folioDocumentoRecepcionField;
        }
        set {
            this.folioDocumentoRecepcionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenDocumentadoPEMEX {
        get {
            return this.volumenDocumentadoPEMEXField;
        }
        set {
            this.volumenDocumentadoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string claveVehiculo {
        get {
            return this.claveVehiculoField;
        }
        set {
            this.claveVehiculoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int folioUnicoRelacion {
        get {
            return this.folioUnicoRelacionField;
        }
        set {
            this.folioUnicoRelacionField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosVTA {
    
    private ControlesVolumetricosVTAVTACabecera[] vTACabeceraField;
    
    private ControlesVolumetricosVTAVTADetalle[] vTADetalleField;
    
    private int numTotalRegistrosDetalleField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("VTACabecera")]
    public ControlesVolumetricosVTAVTACabecera[] VTACabecera {
        get {
            return this.vTACabeceraField;
        }
        set {
            this.vTACabeceraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("VTADetalle")]
    public ControlesVolumetricosVTAVTADetalle[] VTADetalle {
        get {
            return this.vTADetalleField;
        }
        set {
            this.vTADetalleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numTotalRegistrosDetalle {
        get {
            return this.numTotalRegistrosDetalleField;
        }
        set {
            this.numTotalRegistrosDetalleField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosVTAVTACabecera {
    
    private int numeroTotalRegistrosDetalleField;
    
    private int numeroDispensarioField;
    
    private int identificadorMangueraField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    private decimal sumatoriaVolumenDespachadoField;
    
    private decimal sumatoriaVentasField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroTotalRegistrosDetalle {
        get {
            return this.numeroTotalRegistrosDetalleField;
        }
        set {
            this.numeroTotalRegistrosDetalleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroDispensario {
        get {
            return this.numeroDispensarioField;
        }
        set {
            this.numeroDispensarioField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int identificadorManguera {
        get {
            return this.identificadorMangueraField;
        }
        set {
            this.identificadorMangueraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal sumatoriaVolumenDespachado {
        get {
            return this.sumatoriaVolumenDespachadoField;
        }
        set {
            this.sumatoriaVolumenDespachadoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal sumatoriaVentas {
        get {
            return this.sumatoriaVentasField;
        }
        set {
            this.sumatoriaVentasField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosVTAVTADetalle {
    
    private ControlesVolumetricosVTAVTADetalleTipoDeRegistro tipoDeRegistroField;
    
    private uint numeroUnicoTransaccionVentaField;
    
    private int numeroDispensarioField;
    
    private int identificadorMangueraField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    private decimal volumenDespachadoField;
    
    private decimal precioUnitarioProductoField;
    
    private decimal importeTotalTransaccionField;
    
    private System.DateTime fechaYHoraTransaccionVentaField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ControlesVolumetricosVTAVTADetalleTipoDeRegistro tipoDeRegistro {
        get {
            return this.tipoDeRegistroField;
        }
        set {
            this.tipoDeRegistroField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint numeroUnicoTransaccionVenta {
        get {
            return this.numeroUnicoTransaccionVentaField;
        }
        set {
            this.numeroUnicoTransaccionVentaField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroDispensario {
        get {
            return this.numeroDispensarioField;
        }
        set {
            this.numeroDispensarioField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int identificadorManguera {
        get {
            return this.identificadorMangueraField;
        }
        set {
            this.identificadorMangueraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal volumenDespachado {
        get {
            return this.volumenDespachadoField;
        }
        set {
            this.volumenDespachadoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal precioUnitarioProducto {
        get {
            return this.precioUnitarioProductoField;
        }
        set {
            this.precioUnitarioProductoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal importeTotalTransaccion {
        get {
            return this.importeTotalTransaccionField;
        }
        set {
            this.importeTotalTransaccionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime fechaYHoraTransaccionVenta {
        get {
            return this.fechaYHoraTransaccionVentaField;
        }
        set {
            this.fechaYHoraTransaccionVentaField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosTQS {
    
    private int numeroTanqueField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    private uint capacidadTotalTanqueField;
    
    private uint capacidadOperativaTanqueField;
    
    private uint capacidadUtilTanqueField;
    
    private uint capacidadFondajeTanqueField;
    
    private uint volumenMinimoOperacionField;
    
    private ControlesVolumetricosTQSEstadoTanque estadoTanqueField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroTanque {
        get {
            return this.numeroTanqueField;
        }
        set {
            this.numeroTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint capacidadTotalTanque {
        get {
            return this.capacidadTotalTanqueField;
        }
        set {
            this.capacidadTotalTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint capacidadOperativaTanque {
        get {
            return this.capacidadOperativaTanqueField;
        }
        set {
            this.capacidadOperativaTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint capacidadUtilTanque {
        get {
            return this.capacidadUtilTanqueField;
        }
        set {
            this.capacidadUtilTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint capacidadFondajeTanque {
        get {
            return this.capacidadFondajeTanqueField;
        }
        set {
            this.capacidadFondajeTanqueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint volumenMinimoOperacion {
        get {
            return this.volumenMinimoOperacionField;
        }
        set {
            this.volumenMinimoOperacionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ControlesVolumetricosTQSEstadoTanque estadoTanque {
        get {
            return this.estadoTanqueField;
        }
        set {
            this.estadoTanqueField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public partial class ControlesVolumetricosDIS {
    
    private int numeroDispensarioField;
    
    private int identificadorMangueraField;
    
    private t_claveProductoPEMEX claveProductoPEMEXField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int numeroDispensario {
        get {
            return this.numeroDispensarioField;
        }
        set {
            this.numeroDispensarioField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int identificadorManguera {
        get {
            return this.identificadorMangueraField;
        }
        set {
            this.identificadorMangueraField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public t_claveProductoPEMEX claveProductoPEMEX {
        get {
            return this.claveProductoPEMEXField;
        }
        set {
            this.claveProductoPEMEXField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public enum t_claveProductoPEMEX {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("32011")]
    Item32011,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("32012")]
    Item32012,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("34006")]
    Item34006,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("34008")]
    Item34008,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public enum ControlesVolumetricosVTAVTADetalleTipoDeRegistro {
    
    /// <remarks/>
    A,
    
    /// <remarks/>
    D,
    
    /// <remarks/>
    J,
    
    /// <remarks/>
    N,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public enum ControlesVolumetricosTQSEstadoTanque {
    
    /// <remarks/>
    O,
    
    /// <remarks/>
    F,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/controlesvolumetricos")]
public enum ControlesVolumetricosRECRECDocumentosTipoDocumento {
    
    /// <remarks/>
    CP,
    
    /// <remarks/>
    PC,
    
    /// <remarks/>
    RP,
}

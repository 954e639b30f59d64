using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta {
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerOggettoConResxMeta))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerEntitaData))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerEntitaBO))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerEntitaBOData))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerBarraStrumenti))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerMenu))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerNavigatore))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerScheda))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerGriglia))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerFinestra))]
[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadWithPartialName", Justification = "Supportabililtà XmlSerializer")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public abstract class SolutionDesignerOggetto : System.IEquatable<SolutionDesignerOggetto>, System.Collections.Generic.IEqualityComparer<SolutionDesignerOggetto> {
    
    private string nomeClasseField;
    
    private string fileCSField;
    
    private string fileCDesignerField;
    
    private string fileXMLField;
    
    private string fileResxField;
    
    private string pathFileField;
    
    private string nomeProgettoField;
    
    /// <summary>
    /// Per l'oggetto corrente, carica il file desiderato.
    /// </summary>
    /// <param name="solutionDirectory">Nome della directory Solution nella quale ricercare il path dichiarato, qualora non exista il file desiderato.</param>
    /// <param name="tipoFile">Tipologia del file cercato.</param>
    /// <exception cref="ArgumentNullException">Parametri nulli.</exception>
    /// <exception cref="InvalidOperationException">Nome File non trovato.</exception>
    public System.IO.FileInfo GetFile(System.IO.DirectoryInfo solutionDirectory, TipoFile tipoFile) {
        if (solutionDirectory == null)
            throw new ArgumentNullException("solutionDirectory");

        if (string.IsNullOrEmpty(pathFile))
            throw new InvalidOperationException("Path del file .xml non trovato per l'Entità  cercata: " + nomeClasse + ".");

        string nomeFile = string.Empty;
        
        switch (tipoFile) {
            case TipoFile.XML:
                if (string.IsNullOrEmpty(fileXML))
                    throw new InvalidOperationException("File .xml non trovato per l'Entità cercata: " + nomeClasse + ".");
                nomeFile = fileXML;
                break;
                
            case TipoFile.CS:
                if (string.IsNullOrEmpty(fileCS))
                    throw new InvalidOperationException("File .cs non trovato per l'Entità cercata: " + nomeClasse + ".");
                nomeFile = fileCS;
                break;
                
            case TipoFile.CSDESIGNER:
                // Alcune entità potrebbero strategicamente non averlo.
                if (string.IsNullOrEmpty(fileCDesigner))
                    return null;
                nomeFile = fileCDesigner;
                break;
                
            case TipoFile.RESX:
                // Alcune entità potrebbero strategicamente non averlo.
                if (string.IsNullOrEmpty(fileResx))
                    return null;
                nomeFile = fileResx;
                break;
                
            default:
                throw new InvalidOperationException("Tipo File " + tipoFile.ToString() + " non ammesso.");
        }
        
        if (string.IsNullOrEmpty(nomeFile))
            throw new InvalidOperationException("Nome File nullo per il tipo " + tipoFile.ToString());

        return new System.IO.FileInfo(PathExtension.Combine(new[] {solutionDirectory.FullName, pathFile, nomeFile }));
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string nomeClasse {
        get {
            return this.nomeClasseField;
        }
        set {
            this.nomeClasseField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fileCS {
        get {
            return this.fileCSField;
        }
        set {
            this.fileCSField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fileCDesigner {
        get {
            return this.fileCDesignerField;
        }
        set {
            this.fileCDesignerField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fileXML {
        get {
            return this.fileXMLField;
        }
        set {
            this.fileXMLField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fileResx {
        get {
            return this.fileResxField;
        }
        set {
            this.fileResxField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string pathFile {
        get {
            return this.pathFileField;
        }
        set {
            this.pathFileField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string nomeProgetto {
        get {
            return this.nomeProgettoField;
        }
        set {
            this.nomeProgettoField = value;
        }
    }

    public bool Equals(SolutionDesignerOggetto other) {
        return string.Equals(this.nomeClasse, other.nomeClasse, StringComparison.Ordinal);
    }

    public bool Equals(SolutionDesignerOggetto x, SolutionDesignerOggetto y) {
        return string.Equals(x.nomeClasse, y.nomeClasse, StringComparison.Ordinal);
    }

    public int GetHashCode(SolutionDesignerOggetto obj) {
        return obj.nomeClasse.GetHashCode();
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerEntitaBO : SolutionDesignerOggetto, System.IEquatable<SolutionDesignerEntitaBO>, System.Collections.Generic.IEqualityComparer<SolutionDesignerEntitaBO> {

    public bool Equals(SolutionDesignerEntitaBO x, SolutionDesignerEntitaBO y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerEntitaBO obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerEntitaBO other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerEntitaData : SolutionDesignerOggetto, System.IEquatable<SolutionDesignerEntitaData>, System.Collections.Generic.IEqualityComparer<SolutionDesignerEntitaData> {
    
    public bool Equals(SolutionDesignerEntitaData x, SolutionDesignerEntitaData y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerEntitaData obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerEntitaData other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerEntitaBOData : SolutionDesignerOggetto, System.IEquatable<SolutionDesignerEntitaBOData>, System.Collections.Generic.IEqualityComparer<SolutionDesignerEntitaBOData> {

    public bool Equals(SolutionDesignerEntitaBOData x, SolutionDesignerEntitaBOData y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerEntitaBOData obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerEntitaBOData other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerBarraStrumenti))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerFinestra))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerGriglia))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerMenu))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerNavigatore))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SolutionDesignerScheda))]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public abstract class SolutionDesignerOggettoConResxMeta : SolutionDesignerOggetto {
    
    private string fileResxMetaField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string fileResxMeta {
        get {
            return this.fileResxMetaField;
        }
        set {
            this.fileResxMetaField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerFinestra : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerFinestra>, System.Collections.Generic.IEqualityComparer<SolutionDesignerFinestra> {

    public bool Equals(SolutionDesignerFinestra x, SolutionDesignerFinestra y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerFinestra obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerFinestra other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerGriglia : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerGriglia>, System.Collections.Generic.IEqualityComparer<SolutionDesignerGriglia> {

    public bool Equals(SolutionDesignerGriglia x, SolutionDesignerGriglia y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerGriglia obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerGriglia other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerScheda : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerScheda>, System.Collections.Generic.IEqualityComparer<SolutionDesignerScheda> {

    public bool Equals(SolutionDesignerScheda x, SolutionDesignerScheda y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerScheda obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerScheda other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerMenu : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerMenu>, System.Collections.Generic.IEqualityComparer<SolutionDesignerMenu> {

    public bool Equals(SolutionDesignerMenu x, SolutionDesignerMenu y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerMenu obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerMenu other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerBarraStrumenti : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerBarraStrumenti>, System.Collections.Generic.IEqualityComparer<SolutionDesignerBarraStrumenti> {

    public bool Equals(SolutionDesignerBarraStrumenti x, SolutionDesignerBarraStrumenti y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerBarraStrumenti obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerBarraStrumenti other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerNavigatore : SolutionDesignerOggettoConResxMeta, System.IEquatable<SolutionDesignerNavigatore>, System.Collections.Generic.IEqualityComparer<SolutionDesignerNavigatore> {

    public bool Equals(SolutionDesignerNavigatore x, SolutionDesignerNavigatore y) {
        return base.Equals(x,y);
    }

    public int GetHashCode(SolutionDesignerNavigatore obj) {
        return base.GetHashCode(obj);
    }

    public bool Equals(SolutionDesignerNavigatore other) {
        return base.Equals(other);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solutiondesigner.example/SolutionDesigner")]
public class SolutionDesignerOpzione : SolutionDesignerOggetto {
    
    private string nomeField;
    
    private string valoreField;
    
    private string progettoField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string nome {
        get {
            return this.nomeField;
        }
        set {
            this.nomeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string valore {
        get {
            return this.valoreField;
        }
        set {
            this.valoreField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string progetto {
        get {
            return this.progettoField;
        }
        set {
            this.progettoField = value;
        }
    }
}
}

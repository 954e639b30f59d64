using System;
namespace frwsys.AgentSrv
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInfo", Namespace="http://schemas.datacontract.org/2004/07/frwluAgent")]
    public class UpdateInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodiceHotfixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErroreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErroreEstesoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsErroreComunicatoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEsitoComunicatoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UpdateInfo.EnumModalita ModalitaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NomeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan OrarioAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan OrarioDaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UpdateInfo.EnumStato StatoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TentativiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TentativiUpdateAgentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UpdateInfo.EnumTipo TipoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodiceHotfix {
            get {
                return this.CodiceHotfixField;
            }
            set {
                if ((object.ReferenceEquals(this.CodiceHotfixField, value) != true)) {
                    this.CodiceHotfixField = value;
                    this.RaisePropertyChanged("CodiceHotfix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Data {
            get {
                return this.DataField;
            }
            set {
                if ((this.DataField.Equals(value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Errore {
            get {
                return this.ErroreField;
            }
            set {
                if ((object.ReferenceEquals(this.ErroreField, value) != true)) {
                    this.ErroreField = value;
                    this.RaisePropertyChanged("Errore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErroreEsteso {
            get {
                return this.ErroreEstesoField;
            }
            set {
                if ((object.ReferenceEquals(this.ErroreEstesoField, value) != true)) {
                    this.ErroreEstesoField = value;
                    this.RaisePropertyChanged("ErroreEsteso");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsErroreComunicato {
            get {
                return this.IsErroreComunicatoField;
            }
            set {
                if ((this.IsErroreComunicatoField.Equals(value) != true)) {
                    this.IsErroreComunicatoField = value;
                    this.RaisePropertyChanged("IsErroreComunicato");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEsitoComunicato {
            get {
                return this.IsEsitoComunicatoField;
            }
            set {
                if ((this.IsEsitoComunicatoField.Equals(value) != true)) {
                    this.IsEsitoComunicatoField = value;
                    this.RaisePropertyChanged("IsEsitoComunicato");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UpdateInfo.EnumModalita Modalita {
            get {
                return this.ModalitaField;
            }
            set {
                if ((this.ModalitaField.Equals(value) != true)) {
                    this.ModalitaField = value;
                    this.RaisePropertyChanged("Modalita");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Nome {
            get {
                return this.NomeField;
            }
            set {
                if ((object.ReferenceEquals(this.NomeField, value) != true)) {
                    this.NomeField = value;
                    this.RaisePropertyChanged("Nome");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan OrarioA {
            get {
                return this.OrarioAField;
            }
            set {
                if ((this.OrarioAField.Equals(value) != true)) {
                    this.OrarioAField = value;
                    this.RaisePropertyChanged("OrarioA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan OrarioDa {
            get {
                return this.OrarioDaField;
            }
            set {
                if ((this.OrarioDaField.Equals(value) != true)) {
                    this.OrarioDaField = value;
                    this.RaisePropertyChanged("OrarioDa");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UpdateInfo.EnumStato Stato {
            get {
                return this.StatoField;
            }
            set {
                if ((this.StatoField.Equals(value) != true)) {
                    this.StatoField = value;
                    this.RaisePropertyChanged("Stato");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tentativi {
            get {
                return this.TentativiField;
            }
            set {
                if ((this.TentativiField.Equals(value) != true)) {
                    this.TentativiField = value;
                    this.RaisePropertyChanged("Tentativi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TentativiUpdateAgent {
            get {
                return this.TentativiUpdateAgentField;
            }
            set {
                if ((this.TentativiUpdateAgentField.Equals(value) != true)) {
                    this.TentativiUpdateAgentField = value;
                    this.RaisePropertyChanged("TentativiUpdateAgent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UpdateInfo.EnumTipo Tipo {
            get {
                return this.TipoField;
            }
            set {
                if ((this.TipoField.Equals(value) != true)) {
                    this.TipoField = value;
                    this.RaisePropertyChanged("Tipo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInfo.EnumModalita", Namespace="http://schemas.datacontract.org/2004/07/frwluAgent")]
        public enum EnumModalita {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            RichiestaDownload = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DownloadAutomatico = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            InstallazioneAutomaticaPianificata = 2,
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInfo.EnumStato", Namespace="http://schemas.datacontract.org/2004/07/frwluAgent")]
        public enum EnumStato {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Pronto = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DownloadAgent = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UpdateAgent = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            DownloadServer = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            FineFase1 = 4,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            StopServer = 5,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UpdateServer = 6,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            StartServer = 7,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            FineFase2 = 8,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ErroreFase1 = 9,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ErroreFase2 = 10,
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
        [System.Runtime.Serialization.DataContractAttribute(Name="UpdateInfo.EnumTipo", Namespace="http://schemas.datacontract.org/2004/07/frwluAgent")]
        public enum EnumTipo {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Versione = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            ComandoEsterno = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Hotfix = 2,
        }
    }
}

namespace frwsys.LivelloMeta {
	using System;
	using System.Xml.Serialization;


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BOData")]
	public class MetaBODataVincoloDecimal : MetaBODataVincoloConIntervallo {
		
		private byte cifreDecimaliField;
		
		private int precisioneField;
		
		private decimal valoreInizialeField;
		
		private bool valoreInizialeFieldSpecified;
		
		private decimal valorePrimoVincoloField;
		
		private bool valorePrimoVincoloFieldSpecified;
		
		private decimal valoreSecondoVincoloField;
		
		private bool valoreSecondoVincoloFieldSpecified;
		
		private string tipoArrotondamentoField;
		
		public static MetaBODataVincoloDecimal Create(decimal? valoreIniziale, byte cifreDecimali, int precisione, string tipoArrotondamento, string modalitaCheck, string ordinamentoPrimoVincolo, decimal? valorePrimoVincolo, string ordinamentoSecondoVincolo, decimal? valoreSecondoVincolo) {
			var metaDecimal = new MetaBODataVincoloDecimal();
					
			metaDecimal.tipoArrotondamento = tipoArrotondamento;
			metaDecimal.precisione = precisione;
			metaDecimal.modalitaCheck = modalitaCheck;
			metaDecimal.cifreDecimali = cifreDecimali;

			metaDecimal.valoreInizialeSpecified = false;
			metaDecimal.valorePrimoVincoloSpecified = false;
			metaDecimal.valoreSecondoVincoloSpecified = false;
					
			if (valoreIniziale.HasValue) {
				metaDecimal.valoreInizialeSpecified = true;
				metaDecimal.valoreIniziale = valoreIniziale.Value;
			}
			metaDecimal.ordinamentoPrimoVincolo = ordinamentoPrimoVincolo;
			if (valorePrimoVincolo.HasValue) {
				metaDecimal.valorePrimoVincoloSpecified = true;
				metaDecimal.valorePrimoVincolo = valorePrimoVincolo.Value;
			}
			if (valoreSecondoVincolo.HasValue) {
				metaDecimal.valoreSecondoVincoloSpecified = true;
				metaDecimal.valoreSecondoVincolo = valoreSecondoVincolo.Value;
			}
			metaDecimal.ordinamentoSecondoVincolo = ordinamentoSecondoVincolo;

			return metaDecimal;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public byte cifreDecimali {
			get {
				return this.cifreDecimaliField;
			}
			set {
				this.cifreDecimaliField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int precisione {
			get {
				return this.precisioneField;
			}
			set {
				this.precisioneField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal valoreIniziale {
			get {
				return this.valoreInizialeField;
			}
			set {
				this.valoreInizialeField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreInizialeSpecified {
			get {
				return this.valoreInizialeFieldSpecified;
			}
			set {
				this.valoreInizialeFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal valorePrimoVincolo {
			get {
				return this.valorePrimoVincoloField;
			}
			set {
				this.valorePrimoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valorePrimoVincoloSpecified {
			get {
				return this.valorePrimoVincoloFieldSpecified;
			}
			set {
				this.valorePrimoVincoloFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal valoreSecondoVincolo {
			get {
				return this.valoreSecondoVincoloField;
			}
			set {
				this.valoreSecondoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreSecondoVincoloSpecified {
			get {
				return this.valoreSecondoVincoloFieldSpecified;
			}
			set {
				this.valoreSecondoVincoloFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string tipoArrotondamento {
			get {
				return this.tipoArrotondamentoField;
			}
			set {
				this.tipoArrotondamentoField = value;
			}
		}
	}
		
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BOData")]
	public class MetaBODataVincoloLong : MetaBODataVincoloConIntervallo {
		
		private long valoreInizialeField;
		
		private bool valoreInizialeFieldSpecified;
		
		private long valorePrimoVincoloField;
		
		private bool valorePrimoVincoloFieldSpecified;
		
		private long valoreSecondoVincoloField;
		
		private bool valoreSecondoVincoloFieldSpecified;
		
		public static MetaBODataVincoloLong Create(long? valoreIniziale, string modalitaCheck, string ordinamentoPrimoVincolo, long? valorePrimoVincolo, string ordinamentoSecondoVincolo, long? valoreSecondoVincolo) {
			var metaLong = new MetaBODataVincoloLong();

			metaLong.valoreInizialeSpecified = false;
			metaLong.valorePrimoVincoloSpecified = false;
			metaLong.valoreSecondoVincoloSpecified = false;
			metaLong.modalitaCheck = modalitaCheck;

			if (valoreIniziale.HasValue) {
				metaLong.valoreInizialeSpecified = true;
				metaLong.valoreIniziale = valoreIniziale.Value;
			}
			metaLong.ordinamentoPrimoVincolo = ordinamentoPrimoVincolo;
			if (valorePrimoVincolo.HasValue) {
				metaLong.valorePrimoVincoloSpecified = true;
				metaLong.valorePrimoVincolo = valorePrimoVincolo.Value;
			}
			metaLong.ordinamentoSecondoVincolo = ordinamentoSecondoVincolo;
			if (valoreSecondoVincolo.HasValue) {
				metaLong.valoreSecondoVincoloSpecified = true;
				metaLong.valoreSecondoVincolo = valoreSecondoVincolo.Value;
			}
			return metaLong;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long valoreIniziale {
			get {
				return this.valoreInizialeField;
			}
			set {
				this.valoreInizialeField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreInizialeSpecified {
			get {
				return this.valoreInizialeFieldSpecified;
			}
			set {
				this.valoreInizialeFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long valorePrimoVincolo {
			get {
				return this.valorePrimoVincoloField;
			}
			set {
				this.valorePrimoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valorePrimoVincoloSpecified {
			get {
				return this.valorePrimoVincoloFieldSpecified;
			}
			set {
				this.valorePrimoVincoloFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long valoreSecondoVincolo {
			get {
				return this.valoreSecondoVincoloField;
			}
			set {
				this.valoreSecondoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreSecondoVincoloSpecified {
			get {
				return this.valoreSecondoVincoloFieldSpecified;
			}
			set {
				this.valoreSecondoVincoloFieldSpecified = value;
			}
		}
	}
		
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BOData")]
	public class MetaBODataVincoloDateTime : MetaBODataVincoloConIntervallo {
		
		private System.DateTime valoreInizialeField;
		
		private bool valoreInizialeFieldSpecified;
		
		private System.DateTime valorePrimoVincoloField;
		
		private bool valorePrimoVincoloFieldSpecified;
		
		private System.DateTime valoreSecondoVincoloField;
		
		private bool valoreSecondoVincoloFieldSpecified;
		
		public static MetaBODataVincoloDateTime Create(DateTime? valoreIniziale, string modalitaCheck, string ordinamentoPrimoVincolo, DateTime? valorePrimoVincolo, string ordinamentoSecondoVincolo, DateTime? valoreSecondoVincolo) {
			var metaDateTime = new MetaBODataVincoloDateTime();

			metaDateTime.modalitaCheck = modalitaCheck;

			metaDateTime.valoreInizialeSpecified = false;
			metaDateTime.valorePrimoVincoloSpecified = false;
			metaDateTime.valoreSecondoVincoloSpecified = false;

			if (valoreIniziale.HasValue) {
				metaDateTime.valoreInizialeSpecified = true;
				metaDateTime.valoreIniziale = valoreIniziale.Value;
			}
			metaDateTime.ordinamentoPrimoVincolo = ordinamentoPrimoVincolo;
			if (valorePrimoVincolo.HasValue) {
				metaDateTime.valorePrimoVincoloSpecified = true;
				metaDateTime.valorePrimoVincolo = valorePrimoVincolo.Value;
			}
			metaDateTime.ordinamentoSecondoVincolo = ordinamentoSecondoVincolo;
			if (valoreSecondoVincolo.HasValue) {
				metaDateTime.valoreSecondoVincoloSpecified = true;
				metaDateTime.valoreSecondoVincolo = valoreSecondoVincolo.Value;
			}
			return metaDateTime;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime valoreIniziale {
			get {
				return this.valoreInizialeField;
			}
			set {
				this.valoreInizialeField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreInizialeSpecified {
			get {
				return this.valoreInizialeFieldSpecified;
			}
			set {
				this.valoreInizialeFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime valorePrimoVincolo {
			get {
				return this.valorePrimoVincoloField;
			}
			set {
				this.valorePrimoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valorePrimoVincoloSpecified {
			get {
				return this.valorePrimoVincoloFieldSpecified;
			}
			set {
				this.valorePrimoVincoloFieldSpecified = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public System.DateTime valoreSecondoVincolo {
			get {
				return this.valoreSecondoVincoloField;
			}
			set {
				this.valoreSecondoVincoloField = value;
			}
		}
			
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valoreSecondoVincoloSpecified {
			get {
				return this.valoreSecondoVincoloFieldSpecified;
			}
			set {
				this.valoreSecondoVincoloFieldSpecified = value;
			}
		}
	}
		
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BOData")]
	public class MetaBODataVincoloBoolean : MetaBODataVincolo {
		private bool valoreInizialeField;
		
		public static MetaBODataVincoloBoolean Create(bool valoreIniziale) {
			var metaBoolean = new MetaBODataVincoloBoolean();
			metaBoolean.valoreIniziale = valoreIniziale;
			return metaBoolean;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool valoreIniziale {
			get {
				return this.valoreInizialeField;
			}
			set {
				this.valoreInizialeField = value;
			}
		}
	}
}

/*
 * xUnit tests for the frwsys library. They cover conversions between enums and their names or
 * titles, language codes and cultures, naming rules, SQL type mapping per database version, and
 * small string, path, time and reflection helpers. They also save and reload FUI, BO and Data
 * metadata as XML, and insert and remove objects in a SolutionDesigner. Each test builds its own
 * values, so the tests share no state. Only the metadata test touches the disk, and it writes into
 * a fresh folder from Cartelle.Nuova.
 */
using System;
using System.IO;
using frwsys;
using frwsys.LivelloMeta;
using Xunit;

namespace Tests
{
    public class FrwsysTest
    {
        [Fact]
        public void EnumerazioniDaNomeETitoloEViceversa()
        {
            // The title is the readable form, "Alfanumerico", of the upper-case member name, and
            // the generated parse extension turns it back into the same member.
            string titolo = TipoGUI2.ALFANUMERICO.ToTitoloCampo();
            Assert.Equal("Alfanumerico", titolo);
            Assert.Equal(TipoGUI2.ALFANUMERICO, titolo.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo());
            Assert.Equal("Normale", TipoEntita.Normale.ToNome());
            Assert.Equal(TipoEntita.Normale, "Normale".ToEnumFromfrwsysLivelloMetaTipoEntitaNome());
            // Unknown names are handled three ways. The Is check returns false, the plain parse
            // throws InvalidCastException, and the Nullable parse returns null, as shown here for
            // an empty string.
            Assert.False("Inesistente".IsfrwsysLivelloMetaTipoEntitaNome());
            Assert.Throws<InvalidCastException>(() => "Inesistente".ToEnumFromfrwsysLivelloMetaTipoEntitaNome());
            Assert.Null("".ToEnumFromfrwsysLivelloMetaTipoEntitaNomeNullable());
            // The script title of GO starts with a CR LF pair, so the separator always lands on a
            // line of its own.
            Assert.Equal("\r\nGO", TipoSeparatoreSQL.GO.ToTitoloScript());
            // A member with no MySQL title makes ToTitoloMySQL throw rather than return an empty
            // string.
            Assert.Throws<InvalidCastException>(() => TipoSeparatoreSQL.GO.ToTitoloMySQL());
        }

        [Fact]
        public void ValoriSenzaNomeRifiutatiEAUTConNome()
        {
            // un valore che non ha bit in comune con nessun membro non ha nome
            Assert.Throws<InvalidCastException>(() => ((TipoFile)8).ToNome());
            // A cast integer that matches no member is rejected with InvalidCastException, here
            // when asking for a title.
            Assert.Throws<InvalidCastException>(() => ((TipoSeparatoreSQL)4).ToTitoloScript());
            // AUT has a name in both TipoScheda and TipoGriglia. Even so, neither the scheda nor
            // the griglia bindability check accepts it, while "Detail" is accepted.
            Assert.Equal("AUT", TipoScheda.AUT.ToNome());
            Assert.Equal("AUT", TipoGriglia.AUT.ToNome());
            Assert.False(MetaFUIScheda.IsTipoSchedaBindabile("AUT"));
            Assert.False(MetaFUIGriglia.IsTipoGrigliaBindabile("AUT"));
            Assert.True(MetaFUIGriglia.IsTipoGrigliaBindabile("Detail"));
        }

        [Fact]
        public void LingueSigleECulture()
        {
            // Each Lingua has a three-letter code. LinguaSigla.ToLingua maps it back and returns
            // null for an unknown code instead of throwing.
            Assert.Equal("ita", Lingua.ITALIANO.GetSigla());
            Assert.Equal(Lingua.INGLESE, LinguaSigla.ToLingua("eng"));
            Assert.Null(LinguaSigla.ToLingua("xyz"));
            Assert.Equal("it", Lingua.ITALIANO.GetSiglaDueCaratteri());
            Assert.Equal("it-IT", Lingua.ITALIANO.GetCultura().Name);
            // Nomi() is expected to list names in enum order starting from value 1, so ITALIANO
            // sits at its value minus one.
            Assert.Equal("ITALIANO", LinguaNome.Nomi()[(int)Lingua.ITALIANO - 1]);
            Assert.Equal("plndeu", Lingua.PLANTEDESCO.GetSigla());
            Assert.Equal("RetailDeu", Lingua.RETAILTEDESCO.GetNomeInInglese());
            // The logical resource name is the base name, a dot, the language code and
            // ".resources". For BEAUTYTEDESCO that gives "App.Risorse" plus "btydeu".
            Assert.Equal("App.Risorse.btydeu.resources", RegoleNomi.Multilingua.GetLogicalNameResxDaLingua("App.Risorse", Lingua.BEAUTYTEDESCO));
        }

        [Fact]
        public void RegoleNomi_CollezioniChiaviRisorseENamespace()
        {
            Assert.Equal("EntityCollection<Cliente>", RegoleNomi.GetNomeEntityCollectionT("Cliente"));
            // Only the outer EntityCollection<...> wrapper is removed, so the nested generic
            // List<X> stays whole.
            Assert.Equal("List<X>", RegoleNomi.GetNomeTipoDaEntityCollection("EntityCollection<List<X>>"));
            Assert.Equal("FK_Cliente_Citta", RegoleNomi.GetNomeUnivocoAssociazione("Cliente", "Citta"));
            // Both the namespace dots and the '+' of a nested class become underscores, and the
            // enum value is appended after one more underscore.
            Assert.Equal("frwsys_A_B_X", RegoleNomi.Multilingua.IDRisorsaMultilingua.GetIdEnumerazione("frwsys.A+B", "X"));
            // Fullname splits at the last dot: "frwsys.LivelloMeta" is the namespace and "MetaBO"
            // the class.
            Assert.Equal("frwsys.LivelloMeta", RegoleNomi.Fullname.GetNamespace("frwsys.LivelloMeta.MetaBO"));
            Assert.Equal("MetaBO", RegoleNomi.Fullname.GetClassName("frwsys.LivelloMeta.MetaBO"));
            Assert.True(RegoleNomi.Fullname.WithNestedClass("A+B"));
            // A space is inserted before each inner capital letter, so "NomeCliente" becomes "Nome
            // Cliente".
            Assert.Equal("Nome Cliente", RegoleNomi.SpaziaStringaCammellizzata("NomeCliente"));
        }

        [Fact]
        public void TipiSQLPerVersioneDB()
        {
            // The SQL name of an attribute type depends on the database version. DB.Tipo groups
            // versions into a family, such as SQL for SQLServer2005.
            Assert.Equal("varchar", TipoAttributo.String.GetNomeSQL(VersioneDB.SQLServer2008));
            Assert.Equal(TipoDB.SQL, DB.Tipo(VersioneDB.SQLServer2005));
            Assert.Equal(TipoDB.MySQL, DB.Tipo(VersioneDBNome.ToEnum("MySQL")));
            // An unknown version name throws InvalidOperationException, while an empty one throws
            // ArgumentNullException, so callers must expect both.
            Assert.Throws<InvalidOperationException>(() => VersioneDBNome.ToEnum("Oracle"));
            Assert.Throws<ArgumentNullException>(() => VersioneDBNome.ToEnum(""));
        }

        [Fact]
        public void StringhePathTempiETipi()
        {
            Assert.Equal("Nome", "Nome.cs".RemoveSuffix(".cs"));
            // The literal description spells out every unit down to milliseconds, even when that
            // unit is zero.
            Assert.Equal("1 ora 2 minuti 3 secondi e 0 millesimi", new TimeSpan(1, 2, 3).ToDescrizioneLetterale());
            // ToInt returns null for text that is not a number instead of throwing.
            Assert.Null("abc".ToInt());
            Assert.True("true".ToBool());
            // The full extension starts at the first dot of the file name, not the last, so all of
            // ".meta.it.resx" is kept.
            Assert.Equal(".meta.it.resx", PathExtension.GetFullExtension("/a/b.meta.it.resx"));
            // The language of a resx file comes from the three-letter code before ".resx", here
            // "ita".
            Assert.Equal(Lingua.ITALIANO, FileInfoResXExtension.GetLingua(new FileInfo("/tmp/a.ita.resx")));
            Assert.Equal("frwsys", typeof(RegoleNomi).GetAssemblyName().Name);
        }

        [Fact]
        public void MetadatiFUI_BOEData_SalvatiERiletti()
        {
            string cartella = Cartelle.Nuova();
            FileInfo fileFUI = new FileInfo(Path.Combine(cartella, "fui.xml"));
            MetaFUI fui = new MetaFUI();
            MetaFUI.AddMetaFinestra(fui, MetaFUIFinestra.CreateMetaFinestra("FinCliente", "App.FinCliente", "Finestra", "Cliente", "{0}", 0, "Tit"));
            MetaFUIScheda scheda = MetaFUIScheda.CreateMetaScheda("SchCliente", "Scheda", "App.SchCliente", "Cliente", "Tit");
            // The field is added to the scheda before the scheda joins the MetaFUI. The later
            // lookup reaches it through GetMetaScheda and then GetMetaCampo.
            MetaFUIScheda.AddMetaCampo(scheda, MetaFUICampo.CreateCampo("Nome", TipoGUI2.ALFANUMERICO, frwfui.TipoCampo.PRIMARIO, "Cliente", "nome", "TitNome", "CoordNome", 1, null, "Nessuna", "Nessuna"));
            MetaFUI.AddMetaScheda(fui, scheda);
            MetaFUI.AddMetaGriglia(fui, MetaFUIGriglia.CreateMetaGriglia("GrClienti", "App.GrClienti", "Griglia", "Cliente", TipoGriglia.Semplice));
            Xml.ScriviMetadatiFramework(fileFUI, fui);

            // The non-generic reader returns the root object and needs a cast, while the generic
            // overload at the second read returns MetaFUI directly.
            MetaFUI letto = (MetaFUI)Xml.LeggiMetadatiFramework(fileFUI);
            Assert.NotNull(letto.GetMetaFinestra("FinCliente"));
            Assert.NotNull(letto.GetMetaGriglia("GrClienti"));
            Assert.NotNull(letto.GetMetaScheda("SchCliente").GetMetaCampo("Nome"));
            // DeleteMetaCampo takes the field name first and the scheda name second. The deletions
            // only reach disk because the file is written again and then reread.
            MetaFUI.DeleteMetaCampo(letto, "Nome", "SchCliente");
            MetaFUI.DeleteMetaGriglia(letto, "GrClienti");
            Xml.ScriviMetadatiFramework(fileFUI, letto);
            letto = Xml.LeggiMetadatiFramework<MetaFUI>(fileFUI);
            Assert.Null(letto.GetMetaGriglia("GrClienti"));
            Assert.Null(letto.GetMetaScheda("SchCliente").GetMetaCampo("Nome"));

            FileInfo fileBO = new FileInfo(Path.Combine(cartella, "bo.xml"));
            // The single entity is built with an upper-case initial and 100, and it is linked to
            // the data entity "ClienteData".
            MetaBO bo = new MetaBO { Entita = new[] { MetaBOEntita.CreateMetaEntita("Cliente", "App.Cliente", "OggettoEntita", "ClienteData", TipoEntita.Normale, null, InizialeNomeFisico.maiuscola, 100) } };
            Xml.ScriviMetadatiFramework(fileBO, bo);
            MetaBO boLetto = Xml.LeggiMetadatiFramework<MetaBO>(fileBO);
            Assert.Equal("Cliente", boLetto.Entita[0].nomeEntita);
            // CreateMetaEntita adds an OID attribute tied to the data entity by itself, and that
            // attribute survives the XML round trip.
            Assert.Contains(boLetto.Entita[0].Attributo, a => a.nomeAttributo == "OID" && a.AssociaAttributiData.nomeEntitaData == "ClienteData");

            FileInfo fileData = new FileInfo(Path.Combine(cartella, "data.xml"));
            MetaDataEntita entitaData = MetaDataEntita.CreateMetaEntita("ClienteData", "App.ClienteData", "EntitaData", "Clienti", InizialeNomeFisico.minuscola, null);
            // A new data entity has no non-system attributes, yet its attribute list is filled
            // with system attributes that all have names.
            Assert.Equal(0, entitaData.NumeroAttributiNonDiSistema);
            Assert.DoesNotContain(entitaData.Attributo, a => a.nomeAttributo == null);
            Xml.ScriviMetadatiFramework(fileData, new MetaData { Entita = new[] { entitaData } });
            MetaData dataLetto = Xml.LeggiMetadatiFramework<MetaData>(fileData);
            // With a lower-case initial, the physical name of "OID" becomes "oID". GetAttributo
            // returns null for a missing attribute such as StatoEntita.
            Assert.Equal("oID", dataLetto.Entita[0].GetAttributo("OID").nomeFisico);
            Assert.Null(dataLetto.Entita[0].GetAttributo("StatoEntita"));
        }

        [Fact]
        public void SolutionDesigner_GetOggettoERimuovi()
        {
            SolutionDesigner solution = new SolutionDesigner();
            // Inserisci routes each object into the collection of its own type, Finestra or
            // Scheda, keyed by nomeClasse.
            solution.Inserisci(new SolutionDesignerFinestra { nomeClasse = "FinCliente" });
            solution.Inserisci(new SolutionDesignerScheda { nomeClasse = "SchCliente" });
            Assert.IsType<SolutionDesignerFinestra>(solution.GetOggetto("FinCliente"));
            solution.Rimuovi("FinCliente");
            // After Rimuovi, looking up the removed name throws InvalidOperationException rather
            // than returning null, and the other collection keeps its entry.
            Assert.Throws<InvalidOperationException>(() => solution.GetOggetto("FinCliente"));
            Assert.Single(solution.Scheda);
            Assert.Empty(solution.Finestra);
        }
    }
}

/*
 * Reads and writes business entities through a remote BrokerFacade service, turning entity objects
 * into XML requests and XML replies back into objects by reflection. The constructor connects to
 * the service and encrypts a login credential with the server's public key. Every later call
 * carries that token, either as a DatiLogin object for the typed query calls or as base64 text
 * inside the XML envelope. Leggi builds a GetEntita request with ScriviRichiestaGet and rebuilds
 * the reply with DeserializzaGet and DeserializzaEntita, while both Scrivi overloads serialize
 * entities with SerializzaEntita and send a PutEntita request. Entity, list and enumeration types
 * are looked up by name under the EntitaBusiness namespace of the assembly given at construction,
 * and nested XML elements map to properties whose names join the element path with underscores, in
 * both directions.
 */
using System;
using System.Xml;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using ComFacadeGUI.Starter;
using ComFacadeGUI.FacadeComune.Protocollo;
using ComFacadeGUI.FacadeComune;
using frwsys;

namespace BrokerEntitaRemote
{
    /// <summary>
    /// Each instance fetches the public key and encrypts its login once, in the constructor, and
    /// reuses that result for every request it sends afterwards.
    /// </summary>
    public class BrokerEntita
    {
        /// <summary>
        /// Searched for types named EntitaBusiness plus a dot plus a name when entities, lists and
        /// enumerations are rebuilt; an entity element named Articolo is created as
        /// EntitaBusiness.Articolo through its public parameterless constructor.
        /// </summary>
        private Assembly assemblyEntitaBusiness;
        private DatiConnessione datiConnessione;

        /// <summary>
        /// Proxy to the remote facade; every read and write in this class goes through it.
        /// </summary>
        private BrokerFacade mBrokerFacade;

        /// <summary>
        /// Base64 form of the encrypted login, written as the DatiLogin text of each XML request
        /// built here.
        /// </summary>
        private String mStringaLogin;
        /// <summary>
        /// The same encrypted bytes wrapped for the typed calls made by LeggiLista and
        /// GetProgressivi.
        /// </summary>
        private ComFacadeGUI.FacadeComune.DatiLogin mDatiLogin;

        public BrokerEntita(DatiConnessione parDatiConnessione, Assembly parAssembly)
        {
            assemblyEntitaBusiness = parAssembly;

            datiConnessione = parDatiConnessione;

            String urlServizio = parDatiConnessione.Canale + "://" + parDatiConnessione.Indirizzo + ":" + parDatiConnessione.Porta + "/BrokerFacade";

            // The client channel has to be configured before the facade is created, so that the
            // new BrokerFacade proxy resolves to this URL; it is configured once per process.
            if (System.Runtime.Remoting.RemotingConfiguration.IsWellKnownClientType(typeof(BrokerFacade)) == null)
                UtilityComFacGui.ConfiguraCanaleClient(urlServizio, false);

            mBrokerFacade = new BrokerFacade();

            // The server's RSA public key is fetched over the new proxy, so this is the first
            // remote call and the constructor fails here if the service cannot be reached.
            RSAParameters chiavePubblica = (RSAParameters)mBrokerFacade.GetChiavePubblica();
            // The credential string is encrypted once with the server's public key, and the
            // resulting bytes serve as the login for the rest of this instance's life.
            Byte[] chiave = UtilityStarter.CriptaMessaggio(chiavePubblica, "<PASSWORD_PLACEHOLDER>-" + "admin");

            mDatiLogin = new DatiLogin(chiave);

            // Base64 turns the binary ciphertext into text that can sit inside the XML requests
            // built by ScriviRichiestaGet and Scrivi.
            mStringaLogin = Convert.ToBase64String(chiave);
        }

        /// <summary>
        /// Passes the query request straight to the facade together with the login and returns the
        /// facade's table unchanged.
        /// </summary>
        public DataTable LeggiLista(RichiestaLista richiesta)
        {
            return mBrokerFacade.ServiceExecuteQuery(mDatiLogin, richiesta);
        }

        /// <summary>
        /// Asks the facade for progressive values of the given article codes in one warehouse at
        /// the given date; the dictionary comes back from the facade as is.
        /// </summary>
        public Dictionary<String, ValoreProgressivi> GetProgressivi(List<String> codiciArticolo, String nomeMagazzino, DateTime data)
        {
            return mBrokerFacade.ServiceGetProgressivi(mDatiLogin, codiciArticolo, nomeMagazzino, data);
        }

        /// <summary>
        /// Runs one read round trip: it builds the GetEntita XML for the type and filters, sends it
        /// as a string and parses the reply. On return at most one of entita and lista is non-null,
        /// and both are null when the reply holds no data.
        /// </summary>
        public void Leggi(String tipoEntita, ISelezione[] fitri, out IEntita entita, out ILista lista)
        {
            String strRichiesta = ScriviRichiestaGet(tipoEntita, fitri, mStringaLogin);

            String strRisposta = mBrokerFacade.RichiestaServizio(strRichiesta);

            DeserializzaGet(tipoEntita, strRisposta, out entita, out lista);
        }

        /// <summary>
        /// Walks the children of the reply root and acts only on DatiRisposta, whose first child
        /// holds the entity elements. Exactly one entity element yields a single IEntita. Otherwise
        /// a list type named Lista plus the first element's name is created, so elements named
        /// Articolo produce EntitaBusiness.ListaArticolo, and every element is deserialized into
        /// it.
        /// </summary>
        private void DeserializzaGet(String tipoEntita, String testo, out IEntita entita, out ILista lista)
        {
            entita = null;
            lista = null;

            XmlDocument oXmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities referenced
            // by the reply text.
            oXmlDoc.XmlResolver = null;
            oXmlDoc.Load(new StringReader(testo));

            foreach (XmlNode nodoRisposta in oXmlDoc.DocumentElement.ChildNodes)
            {
                if (nodoRisposta.Name == "DatiRisposta")
                {
                    // An empty DatiRisposta means the reply holds no data, so both outputs stay
                    // null.
                    if (nodoRisposta.ChildNodes.Count == 0)
                    {
                        entita = null;
                        lista = null;
                    }
                    else if (nodoRisposta.ChildNodes[0].ChildNodes.Count == 1)
                    {
                        entita = DeserializzaEntita(nodoRisposta.ChildNodes[0].ChildNodes[0]);
                        lista = null;
                    }
                    else
                    {
                        // The list type is chosen from the first element's name only; all later
                        // elements are added to that same list.
                        String tipoOggettoLista = "Lista" + nodoRisposta.ChildNodes[0].ChildNodes[0].Name;

                        // The list class must exist in the entity assembly under exactly this name
                        // and have a public parameterless constructor.
                        lista = (ILista)assemblyEntitaBusiness.GetType("EntitaBusiness." + tipoOggettoLista).GetConstructor(new Type[] { }).Invoke(new Object[] { });

                        foreach (XmlNode nodoEntita in nodoRisposta.ChildNodes[0].ChildNodes)
                        {
                            // Add is invoked by name on the list's runtime type, and each element
                            // is fully deserialized, nested lists included, before it is added.
                            lista.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, lista, new object[] { DeserializzaEntita(nodoEntita) });
                        }

                        entita = null;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the enum type named by the node's TipoEnumerazione attribute inside the entity
        /// assembly; a node without that attribute throws ErroreInterno.
        /// </summary>
        private Type GetTipoEnumerazione(XmlNode nodo)
        {
            foreach (XmlAttribute attributo in nodo.Attributes)
            {
                if (attributo.Name == "TipoEnumerazione")
                {
                    return assemblyEntitaBusiness.GetType("EntitaBusiness." + attributo.Value);
                }
            }

            throw new ErroreInterno("BrokerEntita.GetTipoEnumerazione caso non previsto");
        }

        /// <summary>
        /// Maps the TipoAttributo XML attribute to the enum by exact, case-sensitive text. A
        /// missing attribute and an unrecognised value throw ErroreInterno with different messages.
        /// It recognises eleven names in total, and EntitaAssociativa and EntitaDetail are not
        /// among the values it returns.
        /// </summary>
        private TipoAttributo GetTipoAttributo(XmlNode nodo)
        {
            foreach (XmlAttribute attributo in nodo.Attributes)
            {
                if (attributo.Name == "TipoAttributo")
                {
                    if (attributo.Value == "Entita")
                    {
                        return TipoAttributo.Entita;
                    }
                    else if (attributo.Value == "ListaDetail")
                    {
                        return TipoAttributo.ListaDetail;
                    }
                    else if (attributo.Value == "ListaAssociativa")
                    {
                        return TipoAttributo.ListaAssociativa;
                    }
                    else if (attributo.Value == "Intero")
                    {
                        return TipoAttributo.Intero;
                    }
                    else if (attributo.Value == "Decimale")
                    {
                        return TipoAttributo.Decimale;
                    }
                    else if (attributo.Value == "Lungo")
                    {
                        return TipoAttributo.Lungo;
                    }
                    else if (attributo.Value == "Booleano")
                    {
                        return TipoAttributo.Booleano;
                    }
                    else if (attributo.Value == "ByteArray")
                    {
                        return TipoAttributo.ByteArray;
                    }
                    else if (attributo.Value == "Stringa")
                    {
                        return TipoAttributo.Stringa;
                    }
                    else if (attributo.Value == "Data")
                    {
                        return TipoAttributo.Data;
                    }
                    else if (attributo.Value == "Enumerazione")
                    {
                        return TipoAttributo.Enumerazione;
                    }
                    // Reached when the attribute is present but its text matches none of the names
                    // above.
                    throw new ErroreInterno("BrokerEntita.GetTipoAttributo caso non previsto");
                }
            }

            throw new ErroreInterno("BrokerEntita.GetTipoAttributo errore dato mancante");
        }

        /// <summary>
        /// One leaf of a flattened nested element: the element path joined with underscores, and
        /// the value already converted to its typed form.
        /// </summary>
        public struct PercorsoValore
        {
            public String percorso;
            public Object valore;
        }

        /// <summary>
        /// Flattens a nested element into path and value pairs, depth first. An element child
        /// recurses with the current node's name appended to the path. A text child ends the path
        /// at the current node and converts the text using that node's TipoAttributo. Example:
        /// called on Indirizzo with an empty path and a child Via holding text, it recurses into
        /// Via with path Indirizzo and adds the pair Indirizzo_Via with the converted value.
        /// </summary>
        private void ScriviPercorsi(XmlNode nodo, ArrayList vettorePercorsiValore, String percorso)
        {
            if (nodo.HasChildNodes)
            {
                foreach (XmlNode childNode in nodo.ChildNodes)
                {
                    // The checks compare exact runtime types, so only XmlElement and XmlText are
                    // accepted; comment, CDATA or whitespace nodes fall through to the throw
                    // below.
                    if (childNode.GetType() == typeof(XmlElement))
                    {
                        // The first level starts the path with no leading underscore.
                        if (percorso == String.Empty)
                        {
                            ScriviPercorsi(childNode, vettorePercorsiValore, nodo.Name);
                        }
                        else
                        {
                            ScriviPercorsi(childNode, vettorePercorsiValore, percorso + "_" + nodo.Name);
                        }
                    }
                    else if (childNode.GetType() == typeof(XmlText))
                    {
                        PercorsoValore pv = new PercorsoValore();

                        if (percorso == String.Empty)
                        {
                            pv.percorso = nodo.Name;
                        }
                        else
                        {
                            pv.percorso = percorso + "_" + nodo.Name;
                        }

                        // The type attribute is read from the leaf element that holds the text,
                        // not from the outer element, so every leaf must carry its own
                        // TipoAttributo.
                        TipoAttributo ta = GetTipoAttributo(nodo);

                        switch (ta)
                        {
                            // Convert reads numbers and dates in the current thread culture, and
                            // Enum.Parse matches member names case-sensitively.
                            case TipoAttributo.Enumerazione: Type type = GetTipoEnumerazione(nodo); pv.valore = Enum.Parse(type, nodo.InnerText); break;
                            case TipoAttributo.Booleano: pv.valore = Convert.ToBoolean(nodo.InnerText); break;
                            case TipoAttributo.ByteArray: pv.valore = Convert.FromBase64String(nodo.InnerText); break;
                            case TipoAttributo.Data: pv.valore = Convert.ToDateTime(nodo.InnerText); break;
                            case TipoAttributo.Stringa: pv.valore = nodo.InnerText; break;
                            case TipoAttributo.Intero: pv.valore = Convert.ToInt32(nodo.InnerText); break;
                            case TipoAttributo.Lungo: pv.valore = Convert.ToInt64(nodo.InnerText); break;
                            case TipoAttributo.Decimale: pv.valore = Convert.ToDecimal(nodo.InnerText); break;
                            // Entita and the list types cannot be converted at a leaf and end
                            // here.
                            default: throw new ErroreInterno("BrokerEntita.ScriviPercorsi caso non previsto");
                        }

                        vettorePercorsiValore.Add(pv);
                    }
                    else
                    {
                        throw new ErroreInterno("BrokerEntita.ScriviPercorso caso non gestito");
                    }
                }
            }
        }

        /// <summary>
        /// Creates an entity of the type named by the element and fills its properties from the
        /// child elements. Each child must carry a TipoAttributo attribute and be named after a
        /// property. Children with empty inner text are skipped, so those properties keep whatever
        /// the constructor set. Nested lists call back into this method for each of their child
        /// elements.
        /// </summary>
        private IEntita DeserializzaEntita(XmlNode nodoEntita)
        {
            String tipoEntita = nodoEntita.Name;

            IEntita entita = (IEntita)assemblyEntitaBusiness.GetType("EntitaBusiness." + tipoEntita).GetConstructor(new Type[] { }).Invoke(new Object[] { });

            foreach (XmlNode nodoAttributo in nodoEntita.ChildNodes)
            {
                TipoAttributo tipoAttributo = GetTipoAttributo(nodoAttributo);

                // The property is found by the child element's name; the Entita case sets
                // properties by their flattened path names instead.
                PropertyInfo proprieta = entita.GetType().GetProperty(nodoAttributo.Name);

                // InnerText joins the text of all descendants, so a list node passes this check as
                // soon as any of its nested entities has some text.
                if (!String.IsNullOrEmpty(nodoAttributo.InnerText))
                {
                    switch (tipoAttributo)
                    {
                        case TipoAttributo.EntitaAssociativa: break;
                        case TipoAttributo.EntitaDetail: break;
                        // The nested structure is flattened into underscore paths, and each path
                        // is set as a property of this entity, matching the underscore-named
                        // properties that SerializzaEntita splits into nested elements.
                        case TipoAttributo.Entita:
                            ArrayList arrayDiPercorsi = new ArrayList();
                            ScriviPercorsi(nodoAttributo, arrayDiPercorsi, "");
                            foreach (PercorsoValore pv in arrayDiPercorsi)
                            {
                                entita.GetType().InvokeMember(pv.percorso, BindingFlags.SetProperty, null, entita, new object[] { pv.valore });
                            }
                            break;
                        case TipoAttributo.ListaAssociativa:
                            // The list instance is read from the existing property and filled in
                            // place, so the entity's constructor must already have created it.
                            Object listaAssociativa = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new object[] { });

                            foreach (XmlNode nodoEntitaAssociativa in nodoAttributo.ChildNodes)
                            {
                                listaAssociativa.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, listaAssociativa, new object[] { DeserializzaEntita(nodoEntitaAssociativa) });
                            }

                            break;
                        case TipoAttributo.ListaDetail:
                            // Detail lists are filled the same way as associative ones, each child
                            // element becoming a fully deserialized entity added in document
                            // order.
                            Object listaDetail = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new object[] { });

                            foreach (XmlNode nodoEntitaDetail in nodoAttributo.ChildNodes)
                            {
                                listaDetail.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, listaDetail, new object[] { DeserializzaEntita(nodoEntitaDetail) });
                            }

                            break;
                        case TipoAttributo.Intero:
                            // Scalar texts are converted with Convert, which reads numbers and
                            // dates in the current thread culture before assigning the typed
                            // value.
                            proprieta.SetValue(entita, Convert.ToInt32(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.Lungo:
                            proprieta.SetValue(entita, Convert.ToInt64(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.Decimale:
                            proprieta.SetValue(entita, Convert.ToDecimal(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.Stringa:
                            proprieta.SetValue(entita, nodoAttributo.InnerText, null);
                            break;
                        case TipoAttributo.Booleano:
                            proprieta.SetValue(entita, Convert.ToBoolean(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.ByteArray:
                            // Bytes travel as base64 text, the same encoding SerializzaEntita
                            // writes.
                            proprieta.SetValue(entita, Convert.FromBase64String(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.Data:
                            proprieta.SetValue(entita, Convert.ToDateTime(nodoAttributo.InnerText), null);
                            break;
                        case TipoAttributo.Enumerazione:
                            // The enum type comes from the TipoEnumerazione attribute, and the
                            // text must be a member name, like the one ToString produces when
                            // writing.
                            Type tipoEnumerazione = GetTipoEnumerazione(nodoAttributo);

                            proprieta.SetValue(entita, Enum.Parse(tipoEnumerazione, nodoAttributo.InnerText), null);
                            break;
                        // This branch throws a plain Exception rather than ErroreInterno.
                        default: throw new Exception("BrokerEntita.DeserializzaEntita tipo di attributo non supportato.");
                    }
                }
            }

            return entita;
        }

        /// <summary>
        /// Saves one entity. Its XML is wrapped in a RichiestaServizio envelope with the login
        /// text, the service name PutEntita, and the entity under DatiRichiesta, PUT and
        /// ListaElementi, and the whole envelope is then sent as one string. The facade's reply
        /// string is not read.
        /// </summary>
        public void Scrivi(IEntita entita)
        {
            XmlDocument doc = new XmlDocument();

            XmlNode nodoRichiestaServizio = doc.CreateElement("RichiestaServizio");
            doc.AppendChild(nodoRichiestaServizio);

            XmlNode nodoLogin = doc.CreateElement("DatiLogin");
            XmlNode testoLogin = doc.CreateTextNode(mStringaLogin);
            nodoLogin.AppendChild(testoLogin);
            nodoRichiestaServizio.AppendChild(nodoLogin);

            XmlNode nodoServizio = doc.CreateElement("Servizio");
            XmlNode testoServizio = doc.CreateTextNode("PutEntita");
            nodoServizio.AppendChild(testoServizio);
            nodoRichiestaServizio.AppendChild(nodoServizio);

            XmlNode nodoDatiRichiesta = doc.CreateElement("DatiRichiesta");
            nodoRichiestaServizio.AppendChild(nodoDatiRichiesta);

            XmlNode nodoPut = doc.CreateElement("PUT");
            nodoDatiRichiesta.AppendChild(nodoPut);

            XmlNode nodoListaElementi = doc.CreateElement("ListaElementi");
            nodoPut.AppendChild(nodoListaElementi);

            nodoListaElementi.AppendChild(SerializzaEntita(entita, doc));

            // Saving to a StringWriter makes the declaration read encoding utf-16; the Replace in
            // the send call rewrites that text to utf-8.
            TextWriter writer = new StringWriter();
            doc.Save(writer);

            // The key check runs after the XML is built but before anything is sent, so an entity
            // whose logical key is null throws and no request reaches the service.
            ControllaChiaveLogicaValorizzata(entita);

            mBrokerFacade.RichiestaServizio(writer.ToString().Replace("utf-16", "utf-8"));
        }

        /// <summary>
        /// Uses the same envelope as the single-entity overload, but every list member goes under
        /// one ListaElementi, and the whole list is sent as a single request.
        /// </summary>
        public void Scrivi(ILista lista)
        {
            XmlDocument doc = new XmlDocument();

            XmlNode nodoRichiestaServizio = doc.CreateElement("RichiestaServizio");
            doc.AppendChild(nodoRichiestaServizio);

            XmlNode nodoLogin = doc.CreateElement("DatiLogin");
            XmlNode testoLogin = doc.CreateTextNode(mStringaLogin);
            nodoLogin.AppendChild(testoLogin);
            nodoRichiestaServizio.AppendChild(nodoLogin);

            XmlNode nodoServizio = doc.CreateElement("Servizio");
            XmlNode testoServizio = doc.CreateTextNode("PutEntita");
            nodoServizio.AppendChild(testoServizio);
            nodoRichiestaServizio.AppendChild(nodoServizio);

            XmlNode nodoDatiRichiesta = doc.CreateElement("DatiRichiesta");
            nodoRichiestaServizio.AppendChild(nodoDatiRichiesta);

            XmlNode nodoPut = doc.CreateElement("PUT");
            nodoDatiRichiesta.AppendChild(nodoPut);

            XmlNode nodoListaElementi = doc.CreateElement("ListaElementi");
            nodoPut.AppendChild(nodoListaElementi);

            foreach (IEntita entita in lista)
            {
                nodoListaElementi.AppendChild(SerializzaEntita(entita, doc));
            }
            
            TextWriter writer = new StringWriter();
            doc.Save(writer);

            // Every entity is checked before the send, so one missing key aborts the whole batch
            // and this call saves none of the list.
            foreach (IEntita entita in lista)
            {
                ControllaChiaveLogicaValorizzata(entita);
            }

            mBrokerFacade.RichiestaServizio(writer.ToString().Replace("utf-16", "utf-8"));
        }

        /// <summary>
        /// Throws when any property whose first custom attribute is exactly MetaChiaveLogica
        /// returns null. Only that first attribute is inspected, and a subclass of MetaChiaveLogica
        /// does not match. Value-type properties never read as null, so they always pass.
        /// </summary>
        private void ControllaChiaveLogicaValorizzata(IEntita entita)
        {
            PropertyInfo[] arrayProprieta = entita.GetType().GetProperties();

            foreach (PropertyInfo proprieta in arrayProprieta)
            {
                object[] attributiProprieta = proprieta.GetCustomAttributes(false);

                if (attributiProprieta.GetLength(0) > 0 && attributiProprieta[0].GetType() == typeof(MetaChiaveLogica))
                {
                    if (entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new object[] { }) == null)
                    {
                        throw new Exception(string.Format("Occorre valorizzare il campo {0} prima di potere salvare", proprieta.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Builds an element named after the entity's runtime type, with content for each public
        /// property. Properties without an underscore get their own child element. Underscore names
        /// become nested elements whose shared prefixes are reused. Scalars become text and null
        /// scalars become empty text, while associative or detail lists serialize each member
        /// recursively. No TipoAttributo attributes are written, and any other property type throws
        /// ErroreInterno.
        /// </summary>
        private XmlNode SerializzaEntita(IEntita entita, XmlDocument doc)
        {
            // This culture is Italian: decimals are written with a comma, so 1234.5 becomes
            // 1234,5, and dates put the day before the month.
            CultureInfo enUS = new CultureInfo("it-IT");

            XmlNode nodoEntita = doc.CreateElement(entita.GetType().Name);

            PropertyInfo[] arrayProprieta = entita.GetType().GetProperties();

            foreach (PropertyInfo proprieta in arrayProprieta)
            {
                // Example: properties Indirizzo_Via and Indirizzo_Citta both write under one
                // Indirizzo element, as Via and Citta children of it.
                if (proprieta.Name.Contains("_"))
                {
                    #region creazione della struttura dati

                    // Each underscore-separated segment becomes one level of elements below the
                    // entity element.
                    string[] vettorePercorso = proprieta.Name.Split('_');

                    Boolean flag = true;
                    String strPercorso = String.Empty;
                    XmlNode nodoPadre = nodoEntita;
                    XmlNode nodoCorrente = nodoEntita;

                    foreach (string nomeNodo in vettorePercorso)
                    {
                        if (flag)
                        {
                            strPercorso += nomeNodo;
                            flag = false;
                            // SelectSingleNode treats the path as XPath relative to the entity
                            // element, so a segment already created by an earlier property is
                            // found and reused instead of duplicated.
                            nodoCorrente = nodoEntita.SelectSingleNode(strPercorso);
                        }
                        else
                        {
                            strPercorso = strPercorso + "/" + nomeNodo;
                            nodoCorrente = nodoEntita.SelectSingleNode(strPercorso);
                        }

                        // A missing segment is created under the last node found or made, so the
                        // loop ends with nodoPadre on the leaf element for this property.
                        if (nodoCorrente == null)
                        {
                            nodoCorrente = doc.CreateElement(nomeNodo);
                            nodoPadre.AppendChild(nodoCorrente);
                            nodoPadre = nodoCorrente;
                        }
                        else
                        {
                            nodoPadre = nodoCorrente;
                        }
                    }

                    #endregion creazione della struttura dati

                    #region creazione delle informazioni
                    // The value text is appended to the leaf; booleans are written as True or
                    // False.
                    if (proprieta.PropertyType == typeof(Nullable<Boolean>))
                    {
                        Nullable<Boolean> valore = (Nullable<Boolean>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<DateTime>))
                    {
                        Nullable<DateTime> valore = (Nullable<DateTime>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            // Dates are written with the Italian culture, in the same format the
                            // filters in ScriviRichiestaGet use.
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString(enUS));
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Int32>))
                    {
                        Nullable<Int32> valore = (Nullable<Int32>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Int64>))
                    {
                        Nullable<Int64> valore = (Nullable<Int64>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Decimal>))
                    {
                        Nullable<Decimal> valore = (Nullable<Decimal>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            // Decimals also use the Italian culture, with a comma as the decimal
                            // separator.
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString(enUS));
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(String))
                    {
                        String valore = (String)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });
                        XmlNode testoEntita = doc.CreateTextNode(valore);
                        nodoPadre.AppendChild(testoEntita);
                    }
                    else if (proprieta.PropertyType == typeof(Byte[]))
                    {
                        Object valore = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore != null)
                        {
                            // Bytes are base64-encoded so they survive as XML text;
                            // DeserializzaEntita decodes them back.
                            String valoreBase64 = Convert.ToBase64String((byte[])valore);
                            XmlNode testoEntita = doc.CreateTextNode(valoreBase64);
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType.IsGenericType &&
                        proprieta.PropertyType.GetGenericArguments().GetLength(0) == 1 &&
                        proprieta.PropertyType.GetGenericArguments()[0].IsEnum)
                    {
                        Object value = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (value != null)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(value.ToString());
                            nodoPadre.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoPadre.AppendChild(testoEntita);
                        }

                    }
                    else
                    {
                        // Only the types listed above are allowed under an underscore path; list
                        // properties whose names contain an underscore end here.
                        throw new ErroreInterno("BrokerEntita.SerializzaEntita caso non gestito");
                    }

                    #endregion creazione delle informazioni
                }
                else
                {
                    // Each property without an underscore gets one element named after it, and
                    // that element is appended to the entity after its content is built.
                    XmlNode nodoNomeAttributo = doc.CreateElement(proprieta.Name);

                    if (proprieta.PropertyType == typeof(Nullable<Boolean>))
                    {
                        Nullable<Boolean> valore = (Nullable<Boolean>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<DateTime>))
                    {
                        Nullable<DateTime> valore = (Nullable<DateTime>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString(enUS));
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Int32>))
                    {
                        Nullable<Int32> valore = (Nullable<Int32>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Int64>))
                    {
                        Nullable<Int64> valore = (Nullable<Int64>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString());
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(Nullable<Decimal>))
                    {
                        Nullable<Decimal> valore = (Nullable<Decimal>)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore.HasValue)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(valore.Value.ToString(enUS));
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType == typeof(String))
                    {
                        String valore = (String)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });
                        XmlNode testoEntita = doc.CreateTextNode(valore);
                        nodoNomeAttributo.AppendChild(testoEntita);
                    }
                    else if (proprieta.PropertyType == typeof(Byte[]))
                    {
                        Object valore = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (valore != null)
                        {
                            String valoreBase64 = Convert.ToBase64String((byte[])valore);
                            XmlNode testoEntita = doc.CreateTextNode(valoreBase64);
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType.IsGenericType &&
                        proprieta.PropertyType.GetGenericArguments().GetLength(0) == 1 &&
                        proprieta.PropertyType.GetGenericArguments()[0].IsEnum)
                    {
                        Object value = entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, new Object[] { });

                        if (value != null)
                        {
                            XmlNode testoEntita = doc.CreateTextNode(value.ToString());
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                        else
                        {
                            XmlNode testoEntita = doc.CreateTextNode("");
                            nodoNomeAttributo.AppendChild(testoEntita);
                        }
                    }
                    else if (proprieta.PropertyType.IsSubclassOf(typeof(ListaEntitaAssociative)))
                    {
                        ILista listOfEntitaAssociativa = (ILista)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, null);

                        foreach (IEntita entitaAssociativa in listOfEntitaAssociativa)
                        {
                            nodoNomeAttributo.AppendChild(SerializzaEntita(entitaAssociativa, doc));
                        }
                    }
                    else if (proprieta.PropertyType.IsSubclassOf(typeof(ListaEntitaDetail)))
                    {
                        ILista listOfEntitaDetail = (ILista)entita.GetType().InvokeMember(proprieta.Name, BindingFlags.GetProperty, null, entita, null);

                        foreach (IEntita entitaDetail in listOfEntitaDetail)
                        {
                            nodoNomeAttributo.AppendChild(SerializzaEntita(entitaDetail, doc));
                        }
                    }
                    else
                    {
                        // Reached for any property type not handled above, including plain
                        // non-nullable value types such as int.
                        throw new ErroreInterno("Caso non previsto");
                    }

                    // Property elements appear in the order GetProperties returns them.
                    nodoEntita.AppendChild(nodoNomeAttributo);
                }
            }

            return nodoEntita;
        }

        /// <summary>
        /// Builds the GetEntita request text, holding the login, the entity type name under ENTITA,
        /// and one FILTRO per filter under FILTRI. The filter type is compared exactly, so any
        /// other ISelezione type matches no branch and yields an empty FILTRO. An empty filter
        /// array gives an empty FILTRI.
        /// </summary>
        private String ScriviRichiestaGet(String tipoEntita, ISelezione[] fitri, String login)
        {
            // The Italian culture again, so filter decimals and dates are formatted the same way
            // SerializzaEntita writes them.
            CultureInfo enUS = new CultureInfo("it-IT");

            XmlDocument doc = new XmlDocument();

            XmlNode nodoRichiestaServizio = doc.CreateElement("RichiestaServizio");
            doc.AppendChild(nodoRichiestaServizio);

            XmlNode nodoLogin = doc.CreateElement("DatiLogin");
            XmlNode testoLogin = doc.CreateTextNode(login);
            nodoLogin.AppendChild(testoLogin);
            nodoRichiestaServizio.AppendChild(nodoLogin);

            XmlNode nodoServizio = doc.CreateElement("Servizio");
            XmlNode testoServizio = doc.CreateTextNode("GetEntita");
            nodoServizio.AppendChild(testoServizio);
            nodoRichiestaServizio.AppendChild(nodoServizio);

            XmlNode nodoDatiRichiesta = doc.CreateElement("DatiRichiesta");
            nodoRichiestaServizio.AppendChild(nodoDatiRichiesta);

            XmlNode nodoGet = doc.CreateElement("GET");
            nodoDatiRichiesta.AppendChild(nodoGet);

            XmlNode nodoEntita = doc.CreateElement("ENTITA");
            XmlNode testoEntita = doc.CreateTextNode(tipoEntita);
            nodoEntita.AppendChild(testoEntita);
            nodoGet.AppendChild(nodoEntita);

            XmlNode nodoFiltri = doc.CreateElement("FILTRI");
            nodoGet.AppendChild(nodoFiltri);

            foreach (ISelezione fitro in fitri)
            {
                XmlNode nodoFiltro = doc.CreateElement("FILTRO");

                if (fitro.GetType() == typeof(Selezione))
                {
                    Selezione selezioneFiltro = (Selezione)fitro;

                    XmlNode nodoNomeAttributo = doc.CreateElement("NOME-ATTRIBUTO");
                    XmlNode testoNomeAttributo = doc.CreateTextNode(selezioneFiltro.NomeAttributo);
                    nodoNomeAttributo.AppendChild(testoNomeAttributo);
                    nodoFiltro.AppendChild(nodoNomeAttributo);

                    XmlNode nodoOperatore = doc.CreateElement("OPERATORE");
                    XmlNode testoOperatore = doc.CreateTextNode(selezioneFiltro.Operatore.ToString());
                    nodoOperatore.AppendChild(testoOperatore);
                    nodoFiltro.AppendChild(nodoOperatore);

                    // An ArrayList value becomes a VALORI element with one VALORE per item; for
                    // example, items 3 and 7 give two VALORE children with the texts 3 and 7.
                    if (selezioneFiltro.Valore.GetType() == typeof(ArrayList))
                    {
                        XmlNode nodoValori = doc.CreateElement("VALORI");

                        foreach (object valoreOggetto in (ArrayList)selezioneFiltro.Valore)
                        {
                            XmlNode nodoValore = doc.CreateElement("VALORE");

                            XmlNode testoValore;

                            // Dates and decimals use the Italian culture; any other type falls
                            // back to its ToString, so an enum writes its member name.
                            if (valoreOggetto.GetType() == typeof(DateTime))
                            {
                                testoValore = doc.CreateTextNode(((DateTime)valoreOggetto).ToString(enUS));
                            }
                            else if (valoreOggetto.GetType() == typeof(Decimal))
                            {
                                testoValore = doc.CreateTextNode(((Decimal)valoreOggetto).ToString(enUS));
                            }
                            else
                            {
                                testoValore = doc.CreateTextNode(valoreOggetto.ToString());
                            }

                            nodoValore.AppendChild(testoValore);

                            nodoValori.AppendChild(nodoValore);
                        }

                        nodoFiltro.AppendChild(nodoValori);
                    }
                    else
                    {
                        XmlNode nodoValore = doc.CreateElement("VALORE");

                        XmlNode testoValore;

                        if (selezioneFiltro.Valore.GetType() == typeof(DateTime))
                        {
                            DateTime dateTime = (DateTime)selezioneFiltro.Valore;
                            testoValore = doc.CreateTextNode(dateTime.ToString(enUS));
                        }
                        else if (selezioneFiltro.Valore.GetType() == typeof(Decimal))
                        {
                            Decimal decimale = (Decimal)selezioneFiltro.Valore;
                            testoValore = doc.CreateTextNode(decimale.ToString(enUS));
                        }
                        else
                        {
                            testoValore = doc.CreateTextNode(selezioneFiltro.Valore.ToString());
                        }

                        nodoValore.AppendChild(testoValore);

                        nodoFiltro.AppendChild(nodoValore);
                    }

                    // RAGGRUPPAMENTO, carrying Batteria, is written only when that text is
                    // non-empty.
                    if (!string.IsNullOrEmpty(selezioneFiltro.Batteria))
                    {
                        XmlNode nodoRaggruppamento = doc.CreateElement("RAGGRUPPAMENTO");
                        XmlNode testoRaggruppamento = doc.CreateTextNode(selezioneFiltro.Batteria);
                        nodoRaggruppamento.AppendChild(testoRaggruppamento);
                        nodoFiltro.AppendChild(nodoRaggruppamento);
                    }
                }
                else if (fitro.GetType() == typeof(SelezioneData))
                {
                    // A date selection always sends the BETWEEN operator with a single VALORE
                    // holding the date; Valore must hold a DateTime or the cast throws.
                    SelezioneData selezioneFiltro = (SelezioneData)fitro;

                    XmlNode nodoNomeAttributo = doc.CreateElement("NOME-ATTRIBUTO");
                    XmlNode testoNomeAttributo = doc.CreateTextNode(selezioneFiltro.NomeAttributo);
                    nodoNomeAttributo.AppendChild(testoNomeAttributo);
                    nodoFiltro.AppendChild(nodoNomeAttributo);

                    XmlNode nodoOperatore = doc.CreateElement("OPERATORE");
                    XmlNode testoOperatore = doc.CreateTextNode(Operatore.BETWEEN.ToString());
                    nodoOperatore.AppendChild(testoOperatore);
                    nodoFiltro.AppendChild(nodoOperatore);

                    XmlNode nodoValore = doc.CreateElement("VALORE");
                    XmlNode testoValore = doc.CreateTextNode(((DateTime)selezioneFiltro.Valore).ToString(enUS));
                    nodoValore.AppendChild(testoValore);
                    nodoFiltro.AppendChild(nodoValore);

                    if (!String.IsNullOrEmpty(selezioneFiltro.Batteria))
                    {
                        XmlNode nodoRaggruppamento = doc.CreateElement("RAGGRUPPAMENTO");
                        XmlNode testoRaggruppamento = doc.CreateTextNode(selezioneFiltro.Batteria);
                        nodoRaggruppamento.AppendChild(testoRaggruppamento);
                        nodoFiltro.AppendChild(nodoRaggruppamento);
                    }
                }
                else if (fitro.GetType() == typeof(SelezioneBetween))
                {
                    // A between selection writes its two bounds as PRIMO-VALORE and
                    // SECONDO-VALORE, each formatted by its runtime type as for single values.
                    SelezioneBetween selezioneFiltro = (SelezioneBetween)fitro;

                    XmlNode nodoNomeAttributo = doc.CreateElement("NOME-ATTRIBUTO");
                    XmlNode testoNomeAttributo = doc.CreateTextNode(selezioneFiltro.NomeAttributo);
                    nodoNomeAttributo.AppendChild(testoNomeAttributo);
                    nodoFiltro.AppendChild(nodoNomeAttributo);

                    XmlNode nodoOperatore = doc.CreateElement("OPERATORE");
                    XmlNode testoOperatore = doc.CreateTextNode(Operatore.BETWEEN.ToString());
                    nodoOperatore.AppendChild(testoOperatore);
                    nodoFiltro.AppendChild(nodoOperatore);

                    XmlNode nodoPrimoValore = doc.CreateElement("PRIMO-VALORE");

                    if (selezioneFiltro.PrimoValore.GetType() == typeof(DateTime))
                    {
                        XmlNode testoPrimoValore = doc.CreateTextNode(((DateTime)selezioneFiltro.PrimoValore).ToString(enUS));
                        nodoPrimoValore.AppendChild(testoPrimoValore);
                    }
                    else if (selezioneFiltro.PrimoValore.GetType() == typeof(Decimal))
                    {
                        XmlNode testoPrimoValore = doc.CreateTextNode(((Decimal)selezioneFiltro.PrimoValore).ToString(enUS));
                        nodoPrimoValore.AppendChild(testoPrimoValore);
                    }
                    else
                    {
                        XmlNode testoPrimoValore = doc.CreateTextNode(selezioneFiltro.PrimoValore.ToString());
                        nodoPrimoValore.AppendChild(testoPrimoValore);
                    }


                    nodoFiltro.AppendChild(nodoPrimoValore);

                    XmlNode nodoSecondoValore = doc.CreateElement("SECONDO-VALORE");
                    if (selezioneFiltro.SecondoValore.GetType() == typeof(DateTime))
                    {
                        XmlNode testoSecondoValore = doc.CreateTextNode(((DateTime)selezioneFiltro.SecondoValore).ToString(enUS));
                        nodoSecondoValore.AppendChild(testoSecondoValore);
                    }
                    else if (selezioneFiltro.SecondoValore.GetType() == typeof(Decimal))
                    {
                        XmlNode testoSecondoValore = doc.CreateTextNode(((Decimal)selezioneFiltro.SecondoValore).ToString(enUS));
                        nodoSecondoValore.AppendChild(testoSecondoValore);
                    }
                    else
                    {
                        XmlNode testoSecondoValore = doc.CreateTextNode(selezioneFiltro.SecondoValore.ToString());
                        nodoSecondoValore.AppendChild(testoSecondoValore);
                    }

                    nodoFiltro.AppendChild(nodoSecondoValore);

                    if (!String.IsNullOrEmpty(selezioneFiltro.Batteria))
                    {
                        XmlNode nodoRaggruppamento = doc.CreateElement("RAGGRUPPAMENTO");
                        XmlNode testoRaggruppamento = doc.CreateTextNode(selezioneFiltro.Batteria);
                        nodoRaggruppamento.AppendChild(testoRaggruppamento);
                        nodoFiltro.AppendChild(nodoRaggruppamento);
                    }
                }

                nodoFiltri.AppendChild(nodoFiltro);
            }

            // The declaration gets the same utf-16 to utf-8 rewrite as in Scrivi, and the result
            // is returned as text for RichiestaServizio.
            TextWriter writer = new StringWriter();
            doc.Save(writer);

            return writer.ToString().Replace("utf-16", "utf-8");
        }
    }
}

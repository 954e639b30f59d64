using System;
using garbeTo;
using Xunit;

namespace Tests
{
    [Collection("Stampanti")]
    public class StampanteEpsonTest
    {
        private static garbeTo.StampanteEpson Collega(Dispositivi.StampanteEpson dispositivo)
        {
            garbeTo.StampanteEpson stampante = new garbeTo.StampanteEpson(EnumLingua.ITALIANO, GestoreStampantiPOS.TipoInterfaccia.Ethernet);
            stampante.ImpostaEthernet("127.0.0.1", dispositivo.Porta);
            Assert.True(stampante.InizioComunicazione());
            return stampante;
        }

        [Fact]
        public void ScontrinoFiscaleInEthernet()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson())
            {
                garbeTo.StampanteEpson stampante = Collega(dispositivo);
                Assert.True(stampante.StampaRigaArticolo("Shampoo", 1, 2.50m, 3, 7.50m, 22m));
                Assert.Equal(Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso, stampante.GetStatoScontrino());
                Assert.True(stampante.StampaPagamento(10m, Enumerazioni.TipoPagamento.Contanti, ""));
                Assert.True(stampante.ChiudiScontrino(false));
                Assert.Equal(1, stampante.GetNumeroScontrino());
                Assert.True(stampante.FineComunicazione());

                Assert.Contains("108001" + "Shampoo".PadRight(25) + "0003000" + "000000250" + "011", dispositivo.Comandi);
                Assert.Contains("108401" + "CONTANTI".PadRight(25) + "000001000" + "0" + "00" + "1", dispositivo.Comandi);
                Assert.Equal(Dispositivi.StampanteEpson.Stato.Libera, dispositivo.StatoCorrente);
            }
        }

        [Fact]
        public void PagamentoSenzaScontrinoERiportatoComeErrore()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson())
            {
                garbeTo.StampanteEpson stampante = Collega(dispositivo);
                Exception ex = Assert.Throws<Exception>(() => stampante.StampaPagamento(10m, Enumerazioni.TipoPagamento.Contanti, ""));
                Assert.Equal("Comando non eseguibile", ex.Message);
                Assert.Equal("Comando non eseguibile", stampante.Errore);
                stampante.FineComunicazione();
            }
        }
    }
}

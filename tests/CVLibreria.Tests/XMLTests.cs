/*
 * These tests run CovesXML over the sample data for the day in Dia. Each test first writes a fresh
 * self-signed certificate, an encrypted .key file and an output path into the configuration. The
 * successful test loads the XML that was written and checks its header attributes and per-section
 * counts and sums. It then rebuilds the signed string from the attributes and verifies the sello
 * against the certificate's public key. The other tests check how the control-12 date moves on a
 * retransmission and what happens when the key cannot be opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Xunit;

namespace CVLibreria.Tests
{
    /// <summary>
    /// CovesXML sobre el día de los datos de ejemplo (2026-12-01), con un certificado y una llave .key de prueba.
    /// </summary>
    public class XMLTests
    {
        static readonly DateTime Dia = new DateTime(2026, 12, 1);

        /// <summary>
        /// Carga la configuración y la completa como lo hace el programa de la estación: certificado (.cer DER con número de serie de dígitos ASCII), llave (.key PKCS#8 DER cifrada) y ruta del XML.
        /// </summary>
        static X509Certificate2 Configurar(Estacion Es, string PassKEY)
        {
            Assert.True(Es.Cv.CovesConfiguracion());
            CV.ClsConfiguracionCV Conf = Es.Cv.ConfiguracionCV;
            using (RSA Llave = RSA.Create(2048))
            {
                CertificateRequest Solicitud = new CertificateRequest("CN=Estacion de prueba", Llave, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                // The serial number is given as the bytes of an ASCII digit string, and the XML
                // test expects that same digit string in noCertificado. The certificate is valid
                // from one day ago until a year from now.
                X509Certificate2 Certificado = Solicitud.Create(Solicitud.SubjectName, X509SignatureGenerator.CreateForRSA(Llave, RSASignaturePadding.Pkcs1),
                    DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1), Encoding.ASCII.GetBytes("30001000000300000001"));
                Conf.RutaCertificado = Path.Combine(Es.Dir, "estacion.cer");
                Conf.RutaKEY = Path.Combine(Es.Dir, "estacion.key");
                Conf.PassKEY = PassKEY;
                Conf.RutaXMLCV = Path.Combine(Es.Dir, "cv.xml");
                File.WriteAllBytes(Conf.RutaCertificado, Certificado.Export(X509ContentType.Cert));
                // The key file is always encrypted with one fixed password, while PassKEY is set
                // to the argument. Passing any other value therefore leaves CovesXML unable to
                // open the key.
                File.WriteAllBytes(Conf.RutaKEY, Llave.ExportEncryptedPkcs8PrivateKey("12345678a",
                    new PbeParameters(PbeEncryptionAlgorithm.TripleDes3KeyPkcs12, HashAlgorithmName.SHA1, 2048)));
                return Certificado;
            }
        }

        [Fact]
        public void CovesXML_EscribeElXMLFirmadoDelDia()
        {
            using (Estacion Es = new Estacion())
            using (X509Certificate2 Certificado = Configurar(Es, "12345678a"))
            {
                // The transmission covers Dia up to the next midnight with state 0, and that end
                // moment is the value expected in fechaYHoraCorte.
                Assert.True(Es.Cv.CovesTransmisiones(Dia, Dia.AddDays(1), 0));
                Assert.True(Es.Cv.CovesXML(Es.Cv.NumTransmision));

                XmlDocument Doc = new XmlDocument();
                Doc.Load(Es.Cv.ConfiguracionCV.RutaXMLCV);
                XmlNamespaceManager Ns = new XmlNamespaceManager(Doc.NameTable);
                Ns.AddNamespace("cv", "http://www.sat.gob.mx/esquemas/controlesvolumetricos");
                XmlElement Raiz = Doc.DocumentElement;
                Assert.Equal("E00123", Raiz.GetAttribute("claveEstacionServicio"));
                Assert.Equal("30001000000300000001", Raiz.GetAttribute("noCertificado"));
                Assert.Equal("AAA010101AAA", Raiz.GetAttribute("rfc"));
                Assert.Equal("0000012345", Raiz.GetAttribute("claveClientePEMEX"));
                Assert.Equal("2026-12-02T00:00:00", Raiz.GetAttribute("fechaYHoraCorte"));

                Assert.Equal(4, Doc.SelectNodes("//cv:DIS", Ns).Count);
                Assert.Equal(2, Doc.SelectNodes("//cv:TQS", Ns).Count);
                Assert.Equal("5", Doc.SelectSingleNode("//cv:VTA/@numTotalRegistrosDetalle", Ns).Value);
                Assert.Equal(5, Doc.SelectNodes("//cv:VTADetalle", Ns).Count);
                Assert.Equal(1, Doc.SelectNodes("//cv:VTADetalle[@tipoDeRegistro='J' and @numeroUnicoTransaccionVenta='1004']", Ns).Count);
                // Dispenser 1, hose 1 is expected to have two detail records, with a volume sum of
                // 30 and a sales sum of 705.
                XmlElement Cabecera = (XmlElement)Doc.SelectSingleNode("//cv:VTACabecera[@numeroDispensario='1' and @identificadorManguera='1']", Ns);
                Assert.Equal("32011", Cabecera.GetAttribute("claveProductoPEMEX"));
                Assert.Equal("2", Cabecera.GetAttribute("numeroTotalRegistrosDetalle"));
                Assert.Equal(30m, decimal.Parse(Cabecera.GetAttribute("sumatoriaVolumenDespachado")));
                Assert.Equal(705m, decimal.Parse(Cabecera.GetAttribute("sumatoriaVentas")));
                Assert.Equal(4, Doc.SelectNodes("//cv:VTACabecera", Ns).Count);
                Assert.Equal("1", Doc.SelectSingleNode("//cv:REC/@totalRecepciones", Ns).Value);
                Assert.Equal("1", Doc.SelectSingleNode("//cv:REC/@totalDocumentos", Ns).Value);
                Assert.Equal("CP", Doc.SelectSingleNode("//cv:RECDocumentos/@tipoDocumento", Ns).Value);
                Assert.Equal(2, Doc.SelectNodes("//cv:EXI", Ns).Count);

                // Cadena original: los atributos en orden del documento, sin sello, certificado ni vacíos.
                string Cadena = "||" + string.Join("|", Doc.SelectNodes("//@*").Cast<XmlAttribute>()
                    .Where(A => A.Name != "sello" && A.Name != "certificado" && A.Value != "" && !A.Name.StartsWith("xmlns")).Select(A => A.Value)) + "||";
                // The rebuilt string must begin with the version and then the RFC, which are the
                // first two attributes of the root in document order.
                Assert.StartsWith("||1.1|AAA010101AAA|", Cadena);
                Assert.Equal(Convert.ToBase64String(Certificado.RawData), Raiz.GetAttribute("certificado"));
                // The verification uses SHA-1 with PKCS#1 padding over the UTF-8 bytes of Cadena,
                // so the sello only verifies if it was made over exactly this attribute string.
                Assert.True(Certificado.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes(Cadena), Convert.FromBase64String(Raiz.GetAttribute("sello")),
                    HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));

                // After an ordinary transmission, control 12 moves forward to the end of that
                // transmission, which is the day after Dia.
                Assert.True(Es.Cv.CovesSiguienteFecha(12));
                Assert.Equal(Dia.AddDays(1), Es.Cv.SiguienteFecha);
            }
        }

        [Fact]
        public void CovesXML_RetransmisionNoMueveElControl12()
        {
            using (Estacion Es = new Estacion())
            using (Configurar(Es, "12345678a"))
            {
                // With the retransmission flag set to 1, the XML is still written, but control 12
                // stays at the Dia stored here.
                Assert.True(Es.Cv.CovesActualizaFecha(12, Dia));
                Assert.True(Es.Cv.CovesTransmisiones(Dia, Dia.AddDays(1), 1));
                Assert.True(Es.Cv.CovesXML(Es.Cv.NumTransmision));
                Assert.True(File.Exists(Es.Cv.ConfiguracionCV.RutaXMLCV));
                Assert.True(Es.Cv.CovesSiguienteFecha(12));
                Assert.Equal(Dia, Es.Cv.SiguienteFecha);
            }
        }

        [Fact]
        public void CovesXML_FallaSinArchivoConLlaveErroneaOTransmisionInexistente()
        {
            using (Estacion Es = new Estacion())
            using (Configurar(Es, "otra"))
            {
                Assert.True(Es.Cv.CovesTransmisiones(Dia, Dia.AddDays(1), 0));
                // A wrong key password makes CovesXML fail and write no file. It also leaves
                // control 12 unset, so reading it back fails. Transmission 99 does not exist and
                // also fails.
                Assert.False(Es.Cv.CovesXML(Es.Cv.NumTransmision));
                Assert.False(Es.Cv.CovesXML(99));
                Assert.False(File.Exists(Es.Cv.ConfiguracionCV.RutaXMLCV));
                Assert.False(Es.Cv.CovesSiguienteFecha(12));
            }
        }
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CVLibreria
{
    /// <summary>
    /// Cadena original, sello y archivo XML de los Controles Volumétricos.
    /// </summary>
    class ClsXML : IDisposable
    {
        #region PROPIEDADES

        public string CadenaOriginal;
        public string Sello;

        #endregion

        /// <summary>
        /// CadenaOriginal: los valores de todos los atributos del XML en el orden del documento, sin sello, certificado ni vacíos, separados por "|" y entre "||".
        /// </summary>
        public bool CargarCadenaOriginal(ControlesVolumetricos Obj)
        {
            bool Hecho = false;
            try
            {
                XmlDocument Documento = new XmlDocument();
                using (MemoryStream Flujo = new MemoryStream())
                {
                    new XmlSerializer(typeof(ControlesVolumetricos)).Serialize(Flujo, Obj);
                    Flujo.Position = 0;
                    Documento.Load(Flujo);
                }

                StringBuilder Cadena = new StringBuilder("|");
                foreach (XmlElement Elemento in Documento.GetElementsByTagName("*"))
                {
                    foreach (XmlAttribute Atributo in Elemento.Attributes)
                    {
                        if (Atributo.NamespaceURI != "http://www.w3.org/2000/xmlns/" && Atributo.Name != "sello" && Atributo.Name != "certificado" && Atributo.Value != "")
                            Cadena.Append("|").Append(Atributo.Value);
                    }
                }
                CadenaOriginal = Cadena.Append("||").ToString();
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CargarCadenaOriginal", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// Sello: la firma RSA (PKCS#1 v1.5, SHA-1) en Base64 de la cadena en UTF-8, con la llave .key del SAT (PKCS#8 DER cifrada con PassKEY).
        /// </summary>
        public bool FirmarCadenaOriginal(string Cadena, string RutaKEY, string PassKEY)
        {
            bool Hecho = false;
            try
            {
                using (RSA Llave = RSA.Create())
                {
                    int Leidos;
                    Llave.ImportEncryptedPkcs8PrivateKey(PassKEY, ClsVariables.GetFileBytes(RutaKEY), out Leidos);
                    Sello = Convert.ToBase64String(Llave.SignData(Encoding.UTF8.GetBytes(Cadena), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
                }
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en FirmarCadenaOriginal", ex, RutaKEY);
            }
            return Hecho;
        }

        /// <summary>
        /// Escribe el XML en UTF-8 en el archivo que indica la configuración en RutaXMLCV.
        /// </summary>
        public bool CrearArchivoXML(ControlesVolumetricos Obj)
        {
            bool Hecho = false;
            try
            {
                using (StreamWriter Archivo = new StreamWriter(ClsVariables.Configuracion.RutaXMLCV, false, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(ControlesVolumetricos)).Serialize(Archivo, Obj);
                }
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CrearArchivoXML", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

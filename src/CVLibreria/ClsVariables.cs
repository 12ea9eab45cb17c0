/*
 * Static helpers shared across the library: an ADO.NET layer over one connection string, a
 * reflection mapper that turns query rows into objects, a daily text log, and converters from
 * database codes, hex text and certificate files into the values the program uses. strConexion and
 * Configuracion are static state that callers must set first: every database call uses the
 * connection string, and GuardaLog reads Configuracion. Query results flow from Consultar or
 * ConsultarPeriodo into Llenar, which uses Convertir and the To* switches for each column value.
 * OnError sends its text to GuardaLog, and noCertificado uses ConvertToSTR.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
using IO = System.IO;
using System.Security.Cryptography.X509Certificates;

namespace CVLibreria
{
    class ClsVariables
    {
        /// <summary>
        /// Read by every SqlConnection opened here, so it must be set before the first query.
        /// </summary>
        public static string strConexion;
        //Cadena de conexion para conectarse a la base de datos.
        public static int TimeOutSegundos = 120;

        /// <summary>
        /// GuardaLog reads DirBitacora from this; if the object is not set yet, the exception this
        /// causes is caught there and the message is lost.
        /// </summary>
        public static CV.ClsConfiguracionCV Configuracion;

        #region Control de Errores
        //                     ======================================================
        //                                Registra los errores en la bitacora.
        //                     ===================================================== 
        public static void OnError(string Mensaje, System.Exception Exeption, string InfoAdicional = "")
        {
            // With an empty message only the caller's text and InfoAdicional are logged; otherwise
            // the full ToString with its stack trace is added.
            if (Exeption.Message != "")
                GuardaLog(String.Format("{0} DESCRIPCIÓN DETALLADA: {1} {2}", Mensaje, Exeption.ToString(), InfoAdicional));
            else
                GuardaLog(String.Format("{0} DESCRIPCIÓN DETALLADA: {1} {2}", Mensaje, "", InfoAdicional));
        }
        #endregion

        #region Base de Datos
        /// <summary>
        /// Ejecuta en la Base de Datos CVES una consulta o un procedimiento almacenado con sus parámetros y regresa sus filas. Los errores llegan al que llama.
        /// </summary>
        public static DataTable Consultar(string Sql, CommandType Tipo, params SqlParameter[] Parametros)
        {
            DataTable Dt = new DataTable();
            // Fill opens and closes the connection by itself, so unlike Ejecutar there is no
            // explicit Open here.
            using (SqlConnection Conexion = new SqlConnection(strConexion))
            using (SqlDataAdapter Adaptador = new SqlDataAdapter(Comando(Sql, Tipo, Conexion, Parametros)))
            {
                Adaptador.Fill(Dt);
            }
            return Dt;
        }

        /// <summary>
        /// Ejecuta en la Base de Datos CVES una instrucción con sus parámetros y regresa el número de filas afectadas.
        /// </summary>
        public static int Ejecutar(string Sql, params SqlParameter[] Parametros)
        {
            using (SqlConnection Conexion = new SqlConnection(strConexion))
            {
                // The command type is always Text, so stored procedures have to go through
                // Consultar.
                SqlCommand Cmd = Comando(Sql, CommandType.Text, Conexion, Parametros);
                Conexion.Open();
                return Cmd.ExecuteNonQuery();
            }
        }

        static SqlCommand Comando(string Sql, CommandType Tipo, SqlConnection Conexion, SqlParameter[] Parametros)
        {
            SqlCommand Cmd = new SqlCommand(Sql, Conexion);
            Cmd.CommandType = Tipo;
            // The same timeout applies to every command built here; changing the static field
            // affects all later calls.
            Cmd.CommandTimeout = TimeOutSegundos;
            Cmd.Parameters.AddRange(Parametros);
            return Cmd;
        }

        /// <summary>
        /// Consulta las filas cuya fecha cae en el periodo de la transmisión: de su FechaInicio (incluida) a su FechaFin (excluida).
        /// </summary>
        /// <param name="Select">Inicio de la consulta hasta su FROM, por ejemplo "SELECT V.* FROM TblVentas V"</param>
        /// <param name="Fecha">Columna con la fecha de cada fila</param>
        /// <param name="Final">Resto de la consulta, por ejemplo su ORDER BY</param>
        public static DataTable ConsultarPeriodo(string Select, string Fecha, string Final, int NumTransmision)
        {
            // Only NumTransmision goes as a parameter; Select, Fecha and Final are pasted into the
            // text as given. Because the end date is excluded, a row stamped exactly at FechaFin
            // is not counted in this period, only in a period that starts then.
            string Sql = string.Format("{0} JOIN TblTransmisiones T ON {1} >= T.FechaInicio AND {1} < T.FechaFin WHERE T.NumTransmision = @NumTransmision {2}", Select, Fecha, Final);
            return Consultar(Sql, CommandType.Text, new SqlParameter("@NumTransmision", NumTransmision));
        }

        /// <summary>
        /// Crea un objeto del XML por cada fila; cada columna llena la propiedad del mismo nombre, las demás se ignoran.
        /// </summary>
        public static T[] Llenar<T>(DataTable Dt) where T : new()
        {
            T[] Objetos = new T[Dt.Rows.Count];
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Objetos[i] = new T();
                foreach (DataColumn Columna in Dt.Columns)
                {
                    // GetProperty matches the column name exactly, case included, so a column
                    // named "fecha" will not fill a property Fecha.
                    PropertyInfo Propiedad = typeof(T).GetProperty(Columna.ColumnName);
                    if (Propiedad != null)
                        Propiedad.SetValue(Objetos[i], Convertir(Dt.Rows[i][Columna], Propiedad.PropertyType));
                }
            }
            return Objetos;
        }

        /// <summary>
        /// Convierte un valor de la base de datos al tipo del campo que llena; las claves pasan a su enumeración.
        /// </summary>
        public static object Convertir(object Valor, Type Tipo)
        {
            // The four enum types are matched before ChangeType, which cannot turn a code string
            // into these enums.
            if (Tipo == typeof(t_claveProductoPEMEX))
                return ToclaveProductoPEMEX(Valor.ToString());
            if (Tipo == typeof(ControlesVolumetricosTQSEstadoTanque))
                return ToestadoTanque(Valor.ToString());
            if (Tipo == typeof(ControlesVolumetricosVTAVTADetalleTipoDeRegistro))
                return ToVTATipoRegistro(Valor.ToString());
            if (Tipo == typeof(ControlesVolumetricosRECRECDocumentosTipoDocumento))
                return ToRECTipoDocumento(Valor.ToString());
            // InvariantCulture keeps decimal and date parsing independent of the machine's
            // regional settings.
            return System.Convert.ChangeType(Valor, Tipo, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Bitcabora
        public static void GuardaLog(string Str)
        {
            IO.StreamWriter _MyStream = null;
            string _MyMessage = null;

            // The timestamp is taken once, but the file name below reads the clock again, so a
            // message written exactly at midnight can land in the next day's file.
            _MyMessage = string.Format("{0} {1}", DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"), Str);

            try
            {
                // A configured folder is used as is and is not created; if it does not exist, the
                // open throws and the message is dropped silently.
                if (Configuracion.DirBitacora != null)
                    _MyStream = new IO.StreamWriter(string.Format("{0}\\bitCV{1}.txt", Configuracion.DirBitacora, DateTime.Now.ToString("yyMMdd")), true, Encoding.UTF8);
                else
                {
                    // Without a configured folder, the fallback folder and its bitacora subfolder
                    // are created on demand.
                    if (!IO.Directory.Exists("C:\\ConfigCV"))
                        IO.Directory.CreateDirectory("C:\\ConfigCV");

                    if (!IO.Directory.Exists("C:\\ConfigCV\\bitacora"))
                        IO.Directory.CreateDirectory("C:\\ConfigCV\\bitacora");

                    // Each call appends to one file per day, for example bitCV followed by yyMMdd,
                    // so all messages from the same day accumulate there.
                    _MyStream = new IO.StreamWriter(string.Format("C:\\ConfigCV\\bitacora\\bitCV{0}.txt", DateTime.Now.ToString("yyMMdd")), true, Encoding.UTF8);
                }
            }
            catch (UnauthorizedAccessException)
            { return; }
            catch (Exception)
            { return; }

            // Write errors are swallowed so that logging never raises an exception of its own.
            try
            {
                _MyStream.WriteLine(_MyMessage);
            }
            catch
            { }

            _MyStream.Close();
            _MyStream.Dispose();
        }
        #endregion

        public static ControlesVolumetricosVTAVTADetalleTipoDeRegistro ToVTATipoRegistro(string TipoRegistro)
        {
            // Input is trimmed and made upper case, so " a" gives A; any code not listed falls
            // back to D.
            switch (TipoRegistro.Trim().ToUpper())
            {
                case "A":
                    return ControlesVolumetricosVTAVTADetalleTipoDeRegistro.A;
                case "D":
                    return ControlesVolumetricosVTAVTADetalleTipoDeRegistro.D;
                case "J":
                    return ControlesVolumetricosVTAVTADetalleTipoDeRegistro.J;
                case "N":
                    return ControlesVolumetricosVTAVTADetalleTipoDeRegistro.N;
                default:
                    return ControlesVolumetricosVTAVTADetalleTipoDeRegistro.D;
            }
        }

        public static t_claveProductoPEMEX ToclaveProductoPEMEX(string ClaveProductoPemex)
        {
            // Unlike the other converters this one does not trim, so "32011 " does not match and
            // gets the default Item34008.
            switch (ClaveProductoPemex)
            {
                case "32011":
                    return t_claveProductoPEMEX.Item32011;

                case "32012":
                    return t_claveProductoPEMEX.Item32012;

                case "34006":
                    return t_claveProductoPEMEX.Item34006;

                case "34008":
                    return t_claveProductoPEMEX.Item34008;

                default:
                    return t_claveProductoPEMEX.Item34008;
            }
        }

        public static ControlesVolumetricosTQSEstadoTanque ToestadoTanque(string EstadoTanque)
        {
            // Any state other than O, including an unknown code, is reported as F.
            switch (EstadoTanque.Trim().ToUpper())
            {
                case "O":
                    return ControlesVolumetricosTQSEstadoTanque.O;

                case "F":
                    return ControlesVolumetricosTQSEstadoTanque.F;

                default:
                    return ControlesVolumetricosTQSEstadoTanque.F;
            }
        }

        public static ControlesVolumetricosRECRECDocumentosTipoDocumento ToRECTipoDocumento(string TipoDocumento)
        {
            // Unknown document types default to CP.
            switch (TipoDocumento.Trim().ToUpper())
            {
                case "CP":
                    return ControlesVolumetricosRECRECDocumentosTipoDocumento.CP;

                case "PC":
                    return ControlesVolumetricosRECRECDocumentosTipoDocumento.PC;

                case "RP":
                    return ControlesVolumetricosRECRECDocumentosTipoDocumento.RP;

                default:
                    return ControlesVolumetricosRECRECDocumentosTipoDocumento.CP;
            }
        }


        //Cambio de cadena hexa a string
        public static string ConvertToSTR(string HexValue)
        {
            string StrValue = "";
            // Two hex digits at a time become one character, for example "4142" gives "AB". The
            // length must be even, since an odd leftover digit makes Substring(0, 2) throw.
            while (HexValue.Length > 0)
            {
                StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
                HexValue = HexValue.Substring(2, HexValue.Length - 2);
            }
            return StrValue;
        }

        public static string GetFileString(string filename)
        {
            if (!IO.File.Exists(filename)) return null;

            // FileShare.ReadWrite lets the file be read while another process has it open for
            // writing.
            IO.Stream instream = new IO.FileStream(filename, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.ReadWrite);
            int len = (int)instream.Length;
            Byte[] buffer = new Byte[len];
            instream.Seek(0, IO.SeekOrigin.Begin);
            // The whole file is requested with one Read call on the length measured just before.
            instream.Read(buffer, 0, len);
            instream.Close();

            UTF8Encoding decode = new UTF8Encoding();
            string utf8String = decode.GetString(buffer);
            return utf8String;
        }

        public static byte[] GetFileBytes(string filename)
        {
            if (!IO.File.Exists(filename)) return null;

            IO.Stream instream = new IO.FileStream(filename, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.ReadWrite);
            int len = (int)instream.Length;
            Byte[] buffer = new Byte[len];
            instream.Seek(0, IO.SeekOrigin.Begin);
            instream.Read(buffer, 0, len);
            instream.Close();

            return buffer;
        }

        public static string Certificado(string FileName)
        {
            // A missing file gives null here, and ToBase64String then throws
            // ArgumentNullException.
            byte[] buffer = GetFileBytes(FileName);
            return System.Convert.ToBase64String(buffer);
        }

        public static string noCertificado(string FileName)
        {
            X509Certificate2 x509 = new X509Certificate2(FileName);

            // SerialNumber is the serial as hex text, and ConvertToSTR turns each byte into a
            // character.
            return ConvertToSTR(x509.SerialNumber);
        }
    }
}

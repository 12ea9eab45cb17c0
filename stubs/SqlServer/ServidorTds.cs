// Stand-in for SQL Server for this project's tests and example: speaks the part of TDS 7.4 that
// System.Data.SqlClient uses (prelogin, login, SQL batch, sp_executesql RPC, attention) over TCP on
// 127.0.0.1 and runs every statement on one in-memory SQLite database. It is not a SQL Server.
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServer
{
    public class ServidorTds : IDisposable
    {
        private static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime Base1900 = new(1900, 1, 1);
        private const string FormatoFecha = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// All client connections share this single in-memory SQLite connection, and requests take
        /// turns through Cerrojo. Unlike SQL Server, sessions are not isolated from each other, and
        /// every row is lost once Dispose closes the connection.
        /// </summary>
        private readonly SqliteConnection Conexion = new("Data Source=:memory:");
        private readonly object Cerrojo = new();
        private TcpListener? Escucha;

        private enum TipoColumna { Int, BigInt, Float, NVarChar, DateTime, Bit }

        public ServidorTds()
        {
            Conexion.Open();
        }

        public void EjecutarScript(string Sql)
        {
            string? Error;
            lock (Cerrojo)
            {
                Error = Ejecutar(Sql, new(), new BinaryWriter(Stream.Null), false);
            }
            if (Error != null)
            {
                throw new InvalidOperationException(Error);
            }
        }

        public int Iniciar(int Puerto)
        {
            Escucha = new TcpListener(IPAddress.Loopback, Puerto);
            Escucha.Start();
            TcpListener Oyente = Escucha;
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    TcpClient Cliente = Oyente.AcceptTcpClient();
                    Task.Factory.StartNew(() => Atender(Cliente), TaskCreationOptions.LongRunning);
                }
            }, TaskCreationOptions.LongRunning);
            return ((IPEndPoint)Escucha.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            Escucha?.Stop();
            Conexion.Dispose();
        }

        // One client connection: read a request message, answer it, until the client closes.
        private void Atender(TcpClient Cliente)
        {
            using (Cliente)
            {
                NetworkStream Red = Cliente.GetStream();
                int TamanoPaquete = 4096;
                while (true)
                {
                    (byte Tipo, byte[] Cuerpo) = LeerMensaje(Red);
                    var Memoria = new MemoryStream();
                    var Salida = new BinaryWriter(Memoria);
                    switch (Tipo)
                    {
                        case 0x12:
                            EscribirPrelogin(Salida);
                            break;
                        case 0x10:
                            TamanoPaquete = Login(Cuerpo, Salida);
                            break;
                        case 0x01:
                            lock (Cerrojo)
                            {
                                int Inicio = BitConverter.ToInt32(Cuerpo, 0);
                                Ejecutar(Encoding.Unicode.GetString(Cuerpo, Inicio, Cuerpo.Length - Inicio), new(), Salida, false);
                            }
                            break;
                        case 0x03:
                            lock (Cerrojo)
                            {
                                Rpc(Cuerpo, Salida);
                            }
                            break;
                        case 0x06:
                            EscribirDone(Salida, 0xFD, 0x20, 0, 0);
                            break;
                        default:
                            EscribirError(Salida, 50000, $"Request type 0x{Tipo:X2} is not supported by the stand-in.");
                            EscribirDone(Salida, 0xFD, 0x02, 0, 0);
                            break;
                    }
                    Enviar(Red, Memoria.ToArray(), TamanoPaquete);
                }
            }
        }

        // Reassembles a request from its packets (until the EOM status bit); the RESETCONNECTION bit is ignored.
        private static (byte Tipo, byte[] Cuerpo) LeerMensaje(Stream Red)
        {
            var Cuerpo = new MemoryStream();
            byte[] Cabecera = new byte[8];
            while (true)
            {
                Red.ReadExactly(Cabecera);
                byte[] Datos = new byte[BinaryPrimitives.ReadUInt16BigEndian(Cabecera.AsSpan(2)) - 8];
                Red.ReadExactly(Datos);
                Cuerpo.Write(Datos);
                if ((Cabecera[1] & 0x01) != 0)
                {
                    return (Cabecera[0], Cuerpo.ToArray());
                }
            }
        }

        private static void Enviar(Stream Red, byte[] Datos, int TamanoPaquete)
        {
            int Maximo = TamanoPaquete - 8;
            byte Numero = 1;
            for (int Posicion = 0; Posicion < Datos.Length || Posicion == 0; Posicion += Maximo)
            {
                int Longitud = Math.Min(Maximo, Datos.Length - Posicion);
                byte[] Paquete = new byte[Longitud + 8];
                Paquete[0] = 0x04;
                Paquete[1] = (byte)(Posicion + Longitud >= Datos.Length ? 0x01 : 0x00);
                BinaryPrimitives.WriteUInt16BigEndian(Paquete.AsSpan(2), (ushort)Paquete.Length);
                Paquete[6] = Numero++;
                Array.Copy(Datos, Posicion, Paquete, 8, Longitud);
                Red.Write(Paquete);
            }
        }

        // PRELOGIN answer: VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS off.
        private static void EscribirPrelogin(BinaryWriter Salida)
        {
            byte[][] Valores = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int Desplazamiento = Valores.Length * 5 + 1;
            for (int Opcion = 0; Opcion < Valores.Length; Opcion++)
            {
                Salida.Write((byte)Opcion);
                Salida.Write(BinaryPrimitives.ReverseEndianness((ushort)Desplazamiento));
                Salida.Write(BinaryPrimitives.ReverseEndianness((ushort)Valores[Opcion].Length));
                Desplazamiento += Valores[Opcion].Length;
            }
            Salida.Write((byte)0xFF);
            foreach (byte[] Valor in Valores)
            {
                Salida.Write(Valor);
            }
        }

        // LOGIN7: any login is accepted; answers the database, collation and packet size, then LOGINACK.
        private static int Login(byte[] Cuerpo, BinaryWriter Salida)
        {
            // The packet size the client asks for is granted exactly as sent, with no bounds
            // applied. SQL Server keeps the negotiated size within a fixed range.
            int TamanoPaquete = BitConverter.ToInt32(Cuerpo, 8);
            TamanoPaquete = TamanoPaquete == 0 ? 4096 : TamanoPaquete;
            int Inicio = BitConverter.ToUInt16(Cuerpo, 68);
            string Catalogo = Encoding.Unicode.GetString(Cuerpo, Inicio, BitConverter.ToUInt16(Cuerpo, 70) * 2);
            // An empty database name in LOGIN7 is reported back as "CVES". SQL Server would switch
            // to the login's default database instead.
            EscribirEnvChange(Salida, 1, Cadena(Catalogo == "" ? "CVES" : Catalogo), Cadena("master"));
            EscribirEnvChange(Salida, 7, [5, .. Intercalacion], [0]);
            EscribirEnvChange(Salida, 4, Cadena(TamanoPaquete.ToString()), Cadena("4096"));
            byte[] Programa = Cadena("SqlServer stand-in");
            Salida.Write((byte)0xAD);
            Salida.Write((ushort)(1 + 4 + Programa.Length + 4));
            Salida.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
            Salida.Write(Programa);
            Salida.Write(new byte[] { 16, 0, 0x03, 0xE8 });
            EscribirDone(Salida, 0xFD, 0, 0, 0);
            return TamanoPaquete;
        }

        // RPC: only sp_executesql (ProcID 10) exists; its first parameter is the text (nvarchar, or ntext
        // when longer than 4000 characters), the second the declarations, the rest the values bound by name.
        private void Rpc(byte[] Cuerpo, BinaryWriter Salida)
        {
            var Lector = new BinaryReader(new MemoryStream(Cuerpo), Encoding.Unicode);
            Lector.ReadBytes(Lector.ReadInt32() - 4);
            ushort Longitud = Lector.ReadUInt16();
            // A procedure called by name, including sp_executesql spelled out, gets error 2812
            // here. SQL Server would run any named procedure that exists.
            string Nombre = Longitud == 0xFFFF ? Lector.ReadUInt16().ToString() : new string(Lector.ReadChars(Longitud));
            if (Nombre != "10")
            {
                EscribirError(Salida, 2812, $"Could not find stored procedure '{Nombre}'.");
                EscribirDone(Salida, 0xFE, 0x02, 0, 0);
                return;
            }
            Lector.ReadUInt16();
            var Valores = new List<(string Nombre, object? Valor)>();
            while (Lector.BaseStream.Position < Cuerpo.Length)
            {
                string Parametro = new string(Lector.ReadChars(Lector.ReadByte()));
                // The parameter status byte is read and dropped, so OUTPUT parameters are never
                // sent back, unlike SQL Server. The return status at the end is always 0.
                Lector.ReadByte();
                Valores.Add((Parametro, LeerValor(Lector)));
            }
            var Parametros = Valores.Skip(2).ToDictionary(Par => Par.Nombre, Par => Par.Valor, StringComparer.OrdinalIgnoreCase);
            if (Ejecutar((string)Valores[0].Valor!, Parametros, Salida, true) == null)
            {
                Salida.Write((byte)0x79);
                Salida.Write(0);
                EscribirDone(Salida, 0xFE, 0, 0, 0);
            }
        }

        // Reads TYPE_INFO and value of an RPC parameter; returns what SQLite binds: long, double, string or null.
        private static object? LeerValor(BinaryReader Lector)
        {
            byte Tipo = Lector.ReadByte();
            if (Tipo == 0x63)
            {
                Lector.ReadBytes(4 + 5);
                int Bytes = Lector.ReadInt32();
                return Bytes == -1 ? null : Encoding.Unicode.GetString(Lector.ReadBytes(Bytes));
            }
            if (Tipo == 0xE7)
            {
                ushort Maximo = Lector.ReadUInt16();
                Lector.ReadBytes(5);
                if (Maximo != 0xFFFF)
                {
                    ushort Bytes = Lector.ReadUInt16();
                    return Bytes == 0xFFFF ? null : Encoding.Unicode.GetString(Lector.ReadBytes(Bytes));
                }
                if (Lector.ReadUInt64() == ulong.MaxValue)
                {
                    return null;
                }
                var Texto = new MemoryStream();
                for (int Trozo = Lector.ReadInt32(); Trozo != 0; Trozo = Lector.ReadInt32())
                {
                    Texto.Write(Lector.ReadBytes(Trozo));
                }
                return Encoding.Unicode.GetString(Texto.ToArray());
            }
            Lector.ReadByte();
            byte Escala = 0;
            if (Tipo == 0x6A || Tipo == 0x6C)
            {
                Lector.ReadByte();
                Escala = Lector.ReadByte();
            }
            byte Longitud = Lector.ReadByte();
            if (Longitud == 0)
            {
                return null;
            }
            byte[] Datos = Lector.ReadBytes(Longitud);
            switch (Tipo)
            {
                case 0x26:
                    return Longitud == 8 ? BitConverter.ToInt64(Datos) : (long)BitConverter.ToInt32(Datos);
                case 0x68:
                    return (long)Datos[0];
                case 0x6D:
                    return Longitud == 8 ? BitConverter.ToDouble(Datos) : BitConverter.ToSingle(Datos);
                case 0x6F:
                    // Unlike SQL Server, datetime parameters reach SQLite as text with whole
                    // seconds, so milliseconds are lost. Decimal and numeric parameters arrive
                    // below as double, not as exact decimals.
                    return Base1900.AddDays(BitConverter.ToInt32(Datos)).AddTicks(BitConverter.ToUInt32(Datos, 4) * 100000L / 3)
                        .ToString(FormatoFecha, CultureInfo.InvariantCulture);
                case 0x6A:
                case 0x6C:
                    double Magnitud = (double)new System.Numerics.BigInteger(Datos.AsSpan(1), isUnsigned: true) / Math.Pow(10, Escala);
                    return Datos[0] == 1 ? Magnitud : -Magnitud;
                default:
                    throw new NotSupportedException($"Parameter type 0x{Tipo:X2} is not supported by the stand-in.");
            }
        }

        // Runs each statement of the text in turn, writing its results; stops at the first error and
        // returns its message (null when everything ran).
        private string? Ejecutar(string Texto, Dictionary<string, object?> Parametros, BinaryWriter Salida, bool EnRpc)
        {
            // Only INT IDENTITY(1,1) and SCOPE_IDENTITY() are rewritten. Any other T-SQL that
            // SQLite cannot parse fails here, even though SQL Server would accept it.
            Texto = Regex.Replace(Texto, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            // last_insert_rowid() belongs to the one shared connection, so it returns the last row
            // inserted by any client. SQL Server's SCOPE_IDENTITY is limited to the current scope
            // and session.
            Texto = Regex.Replace(Texto, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sqlite3 Base = Conexion.Handle!;
            byte Fin = EnRpc ? (byte)0xFF : (byte)0xFD;
            (ushort Comando, long Filas)? Pendiente = null;
            while (true)
            {
                string? Error = null;
                if (raw.sqlite3_prepare_v2(Base, Texto, out sqlite3_stmt Sentencia, out Texto) != raw.SQLITE_OK)
                {
                    Error = raw.sqlite3_errmsg(Base).utf8_to_string();
                }
                using (Sentencia)
                {
                    if (Error == null && (Sentencia == null || Sentencia.IsInvalid))
                    {
                        break;
                    }
                    if (Pendiente != null)
                    {
                        EscribirDone(Salida, Fin, 0x11, Pendiente.Value.Comando, Pendiente.Value.Filas);
                    }
                    Pendiente = Error == null ? Paso(Base, Sentencia!, Parametros, Salida, out Error) : null;
                }
                if (Error != null)
                {
                    // Every failure is reported as error 50000, severity 16, carrying SQLite's own
                    // message rather than SQL Server's error number and text.
                    EscribirError(Salida, 50000, Error);
                    EscribirDone(Salida, EnRpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
                    return Error;
                }
            }
            if (Pendiente != null)
            {
                EscribirDone(Salida, Fin, (ushort)(EnRpc ? 0x11 : 0x10), Pendiente.Value.Comando, Pendiente.Value.Filas);
            }
            else if (!EnRpc)
            {
                EscribirDone(Salida, 0xFD, 0, 0, 0);
            }
            return null;
        }

        // Binds and runs one statement; writes COLMETADATA and ROWs when it returns columns.
        private static (ushort Comando, long Filas) Paso(sqlite3 Base, sqlite3_stmt Sentencia, Dictionary<string, object?> Parametros, BinaryWriter Salida, out string? Error)
        {
            foreach (var (Nombre, Valor) in Parametros)
            {
                int Indice = raw.sqlite3_bind_parameter_index(Sentencia, Nombre);
                if (Indice == 0)
                {
                    continue;
                }
                _ = Valor switch
                {
                    long Entero => raw.sqlite3_bind_int64(Sentencia, Indice, Entero),
                    double Real => raw.sqlite3_bind_double(Sentencia, Indice, Real),
                    string Cadena => raw.sqlite3_bind_text(Sentencia, Indice, Cadena),
                    _ => raw.sqlite3_bind_null(Sentencia, Indice),
                };
            }
            long CambiosAntes = raw.sqlite3_total_changes(Base);
            int Columnas = raw.sqlite3_column_count(Sentencia);
            var Filas = new List<object?[]>();
            int Resultado;
            while ((Resultado = raw.sqlite3_step(Sentencia)) == raw.SQLITE_ROW)
            {
                var Fila = new object?[Columnas];
                for (int Columna = 0; Columna < Columnas; Columna++)
                {
                    Fila[Columna] = raw.sqlite3_column_type(Sentencia, Columna) switch
                    {
                        raw.SQLITE_NULL => null,
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(Sentencia, Columna),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(Sentencia, Columna),
                        _ => raw.sqlite3_column_text(Sentencia, Columna).utf8_to_string(),
                    };
                }
                Filas.Add(Fila);
            }
            Error = Resultado == raw.SQLITE_DONE ? null : raw.sqlite3_errmsg(Base).utf8_to_string();
            if (Error != null || Columnas == 0)
            {
                return (0xC3, raw.sqlite3_total_changes(Base) - CambiosAntes);
            }
            var Tipos = new TipoColumna[Columnas];
            Salida.Write((byte)0x81);
            Salida.Write((ushort)Columnas);
            for (int Columna = 0; Columna < Columnas; Columna++)
            {
                // Result types are guessed here rather than taken from a real schema. Decimal and
                // numeric columns go out as float, and expression columns take a type inferred
                // from their values. For example, a column whose rows are all null is sent as
                // nvarchar.
                Tipos[Columna] = TipoDe(raw.sqlite3_column_decltype(Sentencia, Columna).utf8_to_string(), Filas.Select(Fila => Fila[Columna]));
                Salida.Write(0);
                Salida.Write((ushort)0x0001);
                Salida.Write(Tipos[Columna] switch
                {
                    TipoColumna.Int => new byte[] { 0x26, 4 },
                    TipoColumna.BigInt => new byte[] { 0x26, 8 },
                    TipoColumna.Float => new byte[] { 0x6D, 8 },
                    TipoColumna.DateTime => new byte[] { 0x6F, 8 },
                    TipoColumna.Bit => new byte[] { 0x68, 1 },
                    _ => [0xE7, 0x40, 0x1F, .. Intercalacion],
                });
                Salida.Write(Cadena(raw.sqlite3_column_name(Sentencia, Columna).utf8_to_string()));
            }
            foreach (object?[] Fila in Filas)
            {
                Salida.Write((byte)0xD1);
                for (int Columna = 0; Columna < Columnas; Columna++)
                {
                    EscribirValor(Salida, Tipos[Columna], Fila[Columna]);
                }
            }
            return (0xC1, Filas.Count);
        }

        // Column type from the declared type of a table column, else from the values of the result.
        private static TipoColumna TipoDe(string? Declarado, IEnumerable<object?> Valores)
        {
            string Tipo = (Declarado ?? "").ToUpperInvariant();
            return Tipo switch
            {
                _ when Tipo.Contains("CHAR") || Tipo.Contains("TEXT") => TipoColumna.NVarChar,
                _ when Tipo.Contains("DATE") => TipoColumna.DateTime,
                _ when Tipo.StartsWith("BIT") => TipoColumna.Bit,
                _ when Tipo.StartsWith("BIGINT") => TipoColumna.BigInt,
                _ when Tipo.Contains("INT") => TipoColumna.Int,
                _ when Tipo.StartsWith("DEC") || Tipo.StartsWith("NUM") || Tipo.StartsWith("FLOAT") || Tipo.StartsWith("REAL") || Tipo.StartsWith("DOUBLE") => TipoColumna.Float,
                _ when Valores.Any(Valor => Valor is string) || Valores.All(Valor => Valor == null) => TipoColumna.NVarChar,
                _ when Valores.Any(Valor => Valor is double) => TipoColumna.Float,
                _ => TipoColumna.BigInt,
            };
        }

        private static void EscribirValor(BinaryWriter Salida, TipoColumna Tipo, object? Valor)
        {
            if (Valor == null)
            {
                Salida.Write(Tipo == TipoColumna.NVarChar ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
                return;
            }
            switch (Tipo)
            {
                case TipoColumna.Int:
                    Salida.Write((byte)4);
                    Salida.Write(Convert.ToInt32(Valor, CultureInfo.InvariantCulture));
                    break;
                case TipoColumna.BigInt:
                    Salida.Write((byte)8);
                    Salida.Write(Convert.ToInt64(Valor, CultureInfo.InvariantCulture));
                    break;
                case TipoColumna.Float:
                    Salida.Write((byte)8);
                    Salida.Write(Convert.ToDouble(Valor, CultureInfo.InvariantCulture));
                    break;
                case TipoColumna.Bit:
                    Salida.Write((byte)1);
                    Salida.Write(Convert.ToInt64(Valor, CultureInfo.InvariantCulture) != 0);
                    break;
                case TipoColumna.DateTime:
                    DateTime Fecha = DateTime.Parse(Convert.ToString(Valor, CultureInfo.InvariantCulture)!, CultureInfo.InvariantCulture);
                    Salida.Write((byte)8);
                    Salida.Write((Fecha.Date - Base1900).Days);
                    Salida.Write((uint)Math.Round(Fecha.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    byte[] Texto = Encoding.Unicode.GetBytes(Convert.ToString(Valor, CultureInfo.InvariantCulture)!);
                    Salida.Write((ushort)Texto.Length);
                    Salida.Write(Texto);
                    break;
            }
        }

        private static void EscribirEnvChange(BinaryWriter Salida, byte Tipo, byte[] Nuevo, byte[] Anterior)
        {
            Salida.Write((byte)0xE3);
            Salida.Write((ushort)(1 + Nuevo.Length + Anterior.Length));
            Salida.Write(Tipo);
            Salida.Write(Nuevo);
            Salida.Write(Anterior);
        }

        private static void EscribirDone(BinaryWriter Salida, byte Token, ushort Estado, ushort Comando, long Filas)
        {
            Salida.Write(Token);
            Salida.Write(Estado);
            Salida.Write(Comando);
            Salida.Write(Filas);
        }

        private static void EscribirError(BinaryWriter Salida, int Numero, string Mensaje)
        {
            byte[] Servidor = Cadena("SqlServer");
            Salida.Write((byte)0xAA);
            Salida.Write((ushort)(4 + 1 + 1 + 2 + Mensaje.Length * 2 + Servidor.Length + 1 + 4));
            Salida.Write(Numero);
            Salida.Write((byte)1);
            Salida.Write((byte)16);
            Salida.Write((ushort)Mensaje.Length);
            Salida.Write(Encoding.Unicode.GetBytes(Mensaje));
            Salida.Write(Servidor);
            Salida.Write((byte)0);
            Salida.Write(1);
        }

        // B_VARCHAR: length in characters (one byte) followed by UCS-2 text.
        private static byte[] Cadena(string Texto)
        {
            return [(byte)Texto.Length, .. Encoding.Unicode.GetBytes(Texto)];
        }
    }
}

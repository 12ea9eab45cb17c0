using System;
using System.Data.SqlClient;
using System.IO;
using CVLibreria;
using SqlServer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CVLibreria.Tests
{
    /// <summary>
    /// Una Estación de Servicio de prueba: el sustituto de SQL Server con src/CVES.sql y los datos de ejemplo, y un CV conectado a él como lo hace el programa de la estación.
    /// </summary>
    public sealed class Estacion : IDisposable
    {
        public readonly ServidorTds Servidor = new ServidorTds();
        public readonly string Direccion;
        public readonly string Dir = Directory.CreateTempSubdirectory("cv").FullName;
        public readonly CV Cv;

        public Estacion()
        {
            Servidor.EjecutarScript(File.ReadAllText("CVES.sql"));
            Servidor.EjecutarScript(File.ReadAllText("Estacion.sql"));
            Direccion = "127.0.0.1," + Servidor.Iniciar(0);
            Cv = new CV("CVES", Direccion);
            Cv.ConfiguracionCV = new CV.ClsConfiguracionCV { DirBitacora = Path.Combine(Dir, "bitacora") };
        }

        /// <summary>
        /// Lee un valor directamente de la base de datos, fuera de CV.
        /// </summary>
        public object Valor(string Sql)
        {
            using (SqlConnection Conexion = new SqlConnection("data source=" + Direccion + ";initial catalog=CVES;user id=SqlAdmin;password=x"))
            using (SqlCommand Comando = new SqlCommand(Sql, Conexion))
            {
                Conexion.Open();
                return Comando.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            Cv.Dispose();
            Servidor.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}

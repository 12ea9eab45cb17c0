/*
 * Runs stored procedures and reports success as a bool. Every public method passes a procedure
 * name and typed SqlParameters to Procedimiento, which executes it through ClsVariables.Consultar
 * and stores the returned rows in the shared DtResultados table. Exceptions are never rethrown:
 * they go to ClsVariables.OnError and the method returns false. tcvxGet also copies the first
 * result row into ttcvx, so callers should read ttcvx only after it returns true.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace CVLibreria
{
    /// <summary>
    /// Llama los procedimientos almacenados de los preparativos (CV.CovesPrep). Esos procedimientos son del sistema propio de la Estación de Servicio y este proyecto no los incluye.
    /// </summary>
    class ClsVxc : IDisposable
    {
        #region PROPIEDADES

        /// <summary>
        /// Holds the rows of the most recent successful call only; a failed call leaves the
        /// previous table in place, because the assignment happens only after Consultar returns.
        /// </summary>
        public DataTable DtResultados;
        /// <summary>
        /// Remains null until tcvxGet first succeeds.
        /// </summary>
        public ClsTcvx ttcvx;

        public class ClsTcvx
        {
            public float xm;
            public float xp;
            public float xd;
            public float remm;
            public float remp;
            public float remd;
        }

        #endregion

        public bool VerificarTCVX()
        {
            return Procedimiento("VerificarTCVX");
        }

        public bool vxcprep(DateTime FechaInicio, DateTime FechaFin)
        {
            return Procedimiento("vxcprep", new SqlParameter("@FechaInicio", FechaInicio), new SqlParameter("@FechaFin", FechaFin));
        }

        /// <summary>
        /// Lee en ttcvx la primera fila del procedimiento "tcvxGet".
        /// </summary>
        public bool tcvxGet()
        {
            bool Hecho = false;
            try
            {
                if (Procedimiento("tcvxGet"))
                {
                    // An empty result makes Rows[0] throw, and a DBNull column makes
                    // Convert.ToSingle throw; either way the catch below returns false and leaves
                    // ttcvx unchanged.
                    DataRow Fila = DtResultados.Rows[0];
                    ClsTcvx Tcvx = new ClsTcvx();
                    Tcvx.xm = Convert.ToSingle(Fila["xm"]);
                    Tcvx.xp = Convert.ToSingle(Fila["xp"]);
                    Tcvx.xd = Convert.ToSingle(Fila["xd"]);
                    Tcvx.remm = Convert.ToSingle(Fila["remm"]);
                    Tcvx.remp = Convert.ToSingle(Fila["remp"]);
                    Tcvx.remd = Convert.ToSingle(Fila["remd"]);
                    // Replaced only after all six conversions succeed, so a partially read row
                    // never becomes visible.
                    ttcvx = Tcvx;
                    Hecho = true;
                }
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en tcvxGet", ex);
            }
            return Hecho;
        }

        public bool vxprep(int NumES, DateTime FechaInicio, DateTime FechaFin)
        {
            return Procedimiento("vxprep", new SqlParameter("@NumES", NumES), new SqlParameter("@FechaInicio", FechaInicio), new SqlParameter("@FechaFin", FechaFin));
        }

        public bool vx(int NumES, DateTime FechaInicio, DateTime FechaFin, int producto, float X, float Rem)
        {
            return Procedimiento("vx", new SqlParameter("@NumES", NumES), new SqlParameter("@FechaInicio", FechaInicio), new SqlParameter("@FechaFin", FechaFin),
                new SqlParameter("@producto", producto), new SqlParameter("@X", X), new SqlParameter("@Rem", Rem));
        }

        public bool tcvxUpdate(int producto, float Rem)
        {
            return Procedimiento("tcvxUpdate", new SqlParameter("@producto", producto), new SqlParameter("@Rem", Rem));
        }

        /// <summary>
        /// Ejecuta el procedimiento almacenado de la Estación de Servicio y deja sus filas en DtResultados.
        /// </summary>
        bool Procedimiento(string Nombre, params SqlParameter[] Parametros)
        {
            bool Hecho = false;
            try
            {
                // Parametros is an empty array when a method passes only the name, as
                // VerificarTCVX and tcvxGet do.
                DtResultados = ClsVariables.Consultar(Nombre, CommandType.StoredProcedure, Parametros);
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en " + Nombre, ex);
            }
            return Hecho;
        }

        /// <summary>
        /// Nothing to release, since the only field holding data is a DataTable.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

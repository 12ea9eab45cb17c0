using System;
using System.Data;
using System.Data.SqlClient;

namespace CVLibreria
{
    /// <summary>
    /// Cabeceras de las transmisiones en la tabla "TblTransmisiones" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsTransmisiones : IDisposable
    {
        #region PROPIEDADES

        public DataTable DtResultados;
        public int NumTransmision;
        public int EstatusEnvio;
        public ControlesVolumetricos ControlVolumetrico;

        #endregion

        /// <summary>
        /// Crea la cabecera y deja su número en NumTransmision. EstatusEnvio empieza en 10 x EsRetransmision, así una retransmisión (10 o más) nunca mueve el registro de control 12.
        /// </summary>
        public bool CovesTransmisiones(DateTime FechaInicio, DateTime FechaFin, int EsRetransmision)
        {
            bool Hecho = false;
            try
            {
                DataTable Dt = ClsVariables.Consultar("INSERT INTO TblTransmisiones (FechaInicio, FechaFin, EsRetransmision, EstatusEnvio) VALUES (@FechaInicio, @FechaFin, @EsRetransmision, @EstatusEnvio); SELECT SCOPE_IDENTITY() AS NumTransmision",
                    CommandType.Text, new SqlParameter("@FechaInicio", FechaInicio), new SqlParameter("@FechaFin", FechaFin),
                    new SqlParameter("@EsRetransmision", EsRetransmision), new SqlParameter("@EstatusEnvio", 10 * EsRetransmision));
                NumTransmision = Convert.ToInt32(Dt.Rows[0]["NumTransmision"]);
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesTransmisiones", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// Lee la transmisión con cualquier estatus si EstatusEnvio es -1, de lo contrario sólo con ese estatus.
        /// </summary>
        public bool CovesTransmisionesGet(int NumTransmision, int EstatusEnvio)
        {
            bool Hecho = false;
            try
            {
                DataTable Dt = ClsVariables.Consultar("SELECT * FROM TblTransmisiones WHERE NumTransmision = @NumTransmision AND (@EstatusEnvio = -1 OR EstatusEnvio = @EstatusEnvio)",
                    CommandType.Text, new SqlParameter("@NumTransmision", NumTransmision), new SqlParameter("@EstatusEnvio", EstatusEnvio));
                if (Dt.Rows.Count > 0)
                {
                    DtResultados = Dt;
                    this.EstatusEnvio = Convert.ToInt32(Dt.Rows[0]["EstatusEnvio"]);
                    ControlVolumetrico = new ControlesVolumetricos();
                    ControlVolumetrico.fechaYHoraCorte = Convert.ToDateTime(Dt.Rows[0]["FechaFin"]);
                    Hecho = true;
                }
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesTransmisionesGet", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// Actualiza la(s) transmisión(es) con esa FechaFin. Un texto "-1" deja su columna como está.
        /// </summary>
        public bool CovesTransmisionesUpdate(DateTime FechaFin, int EstatusEnvio, string FechaEnvio, string FechaVerificacionEnvio, string RespuestaPEMEX)
        {
            bool Hecho = false;
            try
            {
                Hecho = ClsVariables.Ejecutar("UPDATE TblTransmisiones SET EstatusEnvio = @EstatusEnvio, " +
                    "FechaEnvio = CASE WHEN @FechaEnvio = '-1' THEN FechaEnvio ELSE @FechaEnvio END, " +
                    "FechaVerificacionEnvio = CASE WHEN @FechaVerificacionEnvio = '-1' THEN FechaVerificacionEnvio ELSE @FechaVerificacionEnvio END, " +
                    "RespuestaPEMEX = CASE WHEN @RespuestaPEMEX = '-1' THEN RespuestaPEMEX ELSE @RespuestaPEMEX END WHERE FechaFin = @FechaFin",
                    new SqlParameter("@EstatusEnvio", EstatusEnvio), new SqlParameter("@FechaEnvio", FechaEnvio),
                    new SqlParameter("@FechaVerificacionEnvio", FechaVerificacionEnvio), new SqlParameter("@RespuestaPEMEX", RespuestaPEMEX),
                    new SqlParameter("@FechaFin", FechaFin)) > 0;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesTransmisionesUpdate", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

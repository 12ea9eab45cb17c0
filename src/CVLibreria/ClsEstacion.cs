using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace CVLibreria
{
    /// <summary>
    /// Configuración, fechas de control y transmisiones pendientes en la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsEstacion : IDisposable
    {
        #region PROPIEDADES

        public DataTable DtResultados;
        public CV.ClsConfiguracionCV ConfiguracionCV;
        public DateTime SiguienteFecha;

        #endregion

        #region CONFIGURACION

        /// <summary>
        /// Llena ConfiguracionCV con las filas de "TblConfiguracion" cuya Variable es el nombre de uno de sus campos. Un Valor vacío deja el campo sin asignar.
        /// </summary>
        public bool CargarConfiguracionCV()
        {
            bool Hecho = false;
            try
            {
                DataTable Dt = ClsVariables.Consultar("SELECT Variable, Valor FROM TblConfiguracion", CommandType.Text);
                CV.ClsConfiguracionCV Configuracion = new CV.ClsConfiguracionCV();
                foreach (DataRow Fila in Dt.Rows)
                {
                    FieldInfo Campo = typeof(CV.ClsConfiguracionCV).GetField(Fila["Variable"].ToString());
                    string Valor = Fila["Valor"].ToString();
                    if (Campo != null && Valor != "")
                        Campo.SetValue(Configuracion, ClsVariables.Convertir(Valor, Campo.FieldType));
                }
                ConfiguracionCV = Configuracion;
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CargarConfiguracionCV", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// Actualiza el Valor de una Variable de "TblConfiguracion". Regresa FALSE si no existe la Variable.
        /// </summary>
        public bool ActualizaConfiguracion(string Variable, string Valor)
        {
            bool Hecho = false;
            try
            {
                Hecho = ClsVariables.Ejecutar("UPDATE TblConfiguracion SET Valor = @Valor WHERE Variable = @Variable",
                    new SqlParameter("@Valor", Valor), new SqlParameter("@Variable", Variable)) > 0;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en ActualizaConfiguracion", ex, Variable);
            }
            return Hecho;
        }

        /// <summary>
        /// Guarda cada campo de la configuración en su Variable de "TblConfiguracion"; las fechas como "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public bool ActualizaConfiguracion(CV.ClsConfiguracionCV Configuracion)
        {
            bool Hecho = true;
            foreach (FieldInfo Campo in typeof(CV.ClsConfiguracionCV).GetFields())
            {
                object Valor = Campo.GetValue(Configuracion);
                if (Valor is DateTime)
                    Valor = ((DateTime)Valor).ToString("yyyy-MM-dd HH:mm:ss");
                if (!ActualizaConfiguracion(Campo.Name, Convert.ToString(Valor, System.Globalization.CultureInfo.InvariantCulture)))
                    Hecho = false;
            }
            return Hecho;
        }

        #endregion

        #region CONTROL

        /// <summary>
        /// Lee en SiguienteFecha la fecha del registro NumControl de "TblControl". Regresa FALSE si no hay registro o no tiene fecha.
        /// </summary>
        public bool CovesSiguienteFecha(int NumControl)
        {
            bool Hecho = false;
            try
            {
                DataTable Dt = ClsVariables.Consultar("SELECT Fecha FROM TblControl WHERE NumControl = @NumControl", CommandType.Text,
                    new SqlParameter("@NumControl", NumControl));
                if (Dt.Rows.Count > 0 && Dt.Rows[0]["Fecha"] != DBNull.Value)
                {
                    SiguienteFecha = Convert.ToDateTime(Dt.Rows[0]["Fecha"]);
                    Hecho = true;
                }
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesSiguienteFecha", ex);
            }
            return Hecho;
        }

        public bool CovesActualizaFecha(int NumControl, DateTime Fecha)
        {
            bool Hecho = false;
            try
            {
                Hecho = ClsVariables.Ejecutar("UPDATE TblControl SET Fecha = @Fecha WHERE NumControl = @NumControl",
                    new SqlParameter("@Fecha", Fecha), new SqlParameter("@NumControl", NumControl)) > 0;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesActualizaFecha", ex);
            }
            return Hecho;
        }

        #endregion

        #region ENVIOS

        /// <summary>
        /// DtResultados: las transmisiones que aún no se envían (sin FechaEnvio).
        /// </summary>
        public bool CovesEnviosPendientes()
        {
            return Transmisiones("(FechaEnvio IS NULL OR FechaEnvio = '')");
        }

        /// <summary>
        /// DtResultados: las transmisiones enviadas cuya verificación falta (con FechaEnvio y sin FechaVerificacionEnvio).
        /// </summary>
        public bool CovesReactivarConsultas()
        {
            return Transmisiones("FechaEnvio <> '' AND (FechaVerificacionEnvio IS NULL OR FechaVerificacionEnvio = '')");
        }

        bool Transmisiones(string Condicion)
        {
            bool Hecho = false;
            try
            {
                DtResultados = ClsVariables.Consultar("SELECT * FROM TblTransmisiones WHERE " + Condicion + " ORDER BY NumTransmision", CommandType.Text);
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en ClsEstacion.Transmisiones", ex, Condicion);
            }
            return Hecho;
        }

        #endregion

        public void Dispose()
        {
        }
    }
}

using System;
using System.Data;

namespace CVLibreria
{
    /// <summary>
    /// Existencias (mediciones de los tanques) de la tabla "TblExistencias" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsExistencias : IDisposable
    {
        public ControlesVolumetricosEXI[] Existencias;

        /// <summary>
        /// Existencias: las mediciones de los tanques en el periodo de la transmisión.
        /// </summary>
        public bool CovesExistenciasGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                Existencias = ClsVariables.Llenar<ControlesVolumetricosEXI>(ClsVariables.ConsultarPeriodo("SELECT E.* FROM TblExistencias E", "E.fechaYHoraEstaMedicion", "ORDER BY E.fechaYHoraEstaMedicion, E.numeroTanque", NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesExistenciasGet", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

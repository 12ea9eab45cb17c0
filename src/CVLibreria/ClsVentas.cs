using System;
using System.Data;

namespace CVLibreria
{
    /// <summary>
    /// Ventas de la tabla "TblVentas" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsVentas : IDisposable
    {
        public ControlesVolumetricosVTAVTACabecera[] VentasCabecera;
        public ControlesVolumetricosVTAVTADetalle[] VentasDetalle;

        /// <summary>
        /// VentasCabecera: una por dispensario, manguera y producto con ventas en el periodo de la transmisión, con su número de ventas y sus sumas de volumen e importe.
        /// </summary>
        public bool CovesVentasCabecerasGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                VentasCabecera = ClsVariables.Llenar<ControlesVolumetricosVTAVTACabecera>(ClsVariables.ConsultarPeriodo("SELECT V.numeroDispensario, V.identificadorManguera, V.claveProductoPEMEX, COUNT(*) AS numeroTotalRegistrosDetalle, SUM(V.volumenDespachado) AS sumatoriaVolumenDespachado, SUM(V.importeTotalTransaccion) AS sumatoriaVentas FROM TblVentas V",
                    "V.fechaYHoraTransaccionVenta", "GROUP BY V.numeroDispensario, V.identificadorManguera, V.claveProductoPEMEX ORDER BY V.numeroDispensario, V.identificadorManguera, V.claveProductoPEMEX", NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesVentasCabecerasGet", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// VentasDetalle: las ventas del periodo de la transmisión, por fecha.
        /// </summary>
        public bool CovesVentasDetallesGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                VentasDetalle = ClsVariables.Llenar<ControlesVolumetricosVTAVTADetalle>(ClsVariables.ConsultarPeriodo("SELECT V.* FROM TblVentas V", "V.fechaYHoraTransaccionVenta", "ORDER BY V.fechaYHoraTransaccionVenta", NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesVentasDetallesGet", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

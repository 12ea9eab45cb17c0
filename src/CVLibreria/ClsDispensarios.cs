using System;
using System.Data;

namespace CVLibreria
{
    /// <summary>
    /// Dispensarios y mangueras de la tabla "TblDispensarios" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsDispensarios : IDisposable
    {
        public ControlesVolumetricosDIS[] Dispensarios;

        /// <summary>
        /// Dispensarios: todos los dispensarios y mangueras de la Estación de Servicio.
        /// </summary>
        public bool CovesDispensariosGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                Dispensarios = ClsVariables.Llenar<ControlesVolumetricosDIS>(ClsVariables.Consultar("SELECT * FROM TblDispensarios ORDER BY numeroDispensario, identificadorManguera", CommandType.Text));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesDispensariosGet", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

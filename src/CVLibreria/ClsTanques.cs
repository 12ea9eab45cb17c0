using System;
using System.Data;

namespace CVLibreria
{
    /// <summary>
    /// Tanques de la tabla "TblTanques" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsTanques : IDisposable
    {
        public ControlesVolumetricosTQS[] Tanques;

        /// <summary>
        /// Tanques: todos los tanques de la Estación de Servicio.
        /// </summary>
        public bool CovesTanquesGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                Tanques = ClsVariables.Llenar<ControlesVolumetricosTQS>(ClsVariables.Consultar("SELECT * FROM TblTanques ORDER BY numeroTanque", CommandType.Text));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesTanquesGet", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

using System;
using System.Data;

namespace CVLibreria
{
    /// <summary>
    /// Recepciones y sus documentos de las tablas "TblRecepciones" y "TblRecepcionesDocumentos" de la Base de Datos CVES de la Estación de Servicio.
    /// </summary>
    class ClsRecepciones : IDisposable
    {
        public ControlesVolumetricosRECRECCabecera[] RecepcionesCabecera;
        public ControlesVolumetricosRECRECDetalle[] RecepcionesRecepciones;
        public ControlesVolumetricosRECRECDocumentos[] RecepcionesDocumentos;

        const string Recepciones = "SELECT R.* FROM TblRecepciones R";
        const string Orden = "ORDER BY R.fechaYHoraRecepcion, R.folioUnicoRecepcion";

        /// <summary>
        /// RecepcionesCabecera: las recepciones del periodo de la transmisión.
        /// </summary>
        public bool CovesRecepcionesCabecerasGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                RecepcionesCabecera = ClsVariables.Llenar<ControlesVolumetricosRECRECCabecera>(ClsVariables.ConsultarPeriodo(Recepciones, "R.fechaYHoraRecepcion", Orden, NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesRecepcionesCabecerasGet", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// RecepcionesRecepciones: el detalle de las recepciones del periodo de la transmisión.
        /// </summary>
        public bool CovesRecepcionesRecepcionesGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                RecepcionesRecepciones = ClsVariables.Llenar<ControlesVolumetricosRECRECDetalle>(ClsVariables.ConsultarPeriodo(Recepciones, "R.fechaYHoraRecepcion", Orden, NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesRecepcionesRecepcionesGet", ex);
            }
            return Hecho;
        }

        /// <summary>
        /// RecepcionesDocumentos: los documentos de las recepciones del periodo de la transmisión.
        /// </summary>
        public bool CovesRecepcionesDocumentosGet(int NumTransmision)
        {
            bool Hecho = false;
            try
            {
                RecepcionesDocumentos = ClsVariables.Llenar<ControlesVolumetricosRECRECDocumentos>(ClsVariables.ConsultarPeriodo("SELECT D.* FROM TblRecepcionesDocumentos D JOIN TblRecepciones R ON D.folioUnicoRecepcion = R.folioUnicoRecepcion", "R.fechaYHoraRecepcion", Orden, NumTransmision));
                Hecho = true;
            }
            catch (Exception ex)
            {
                ClsVariables.OnError("Error en CovesRecepcionesDocumentosGet", ex);
            }
            return Hecho;
        }

        public void Dispose()
        {
        }
    }
}

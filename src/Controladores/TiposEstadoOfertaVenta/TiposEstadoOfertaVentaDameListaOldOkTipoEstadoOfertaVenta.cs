using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoOfertaVenta

{
    /// <summary>
    /// Tipo estado de oferta de venta.
    /// </summary>
    [DataContract(Name = "TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta")]
    public class TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta
    {

        /// <summary>
        /// Código.
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Descripción.
        /// </summary>
        [Required]
        public string Descrip { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_cod">Código.</param>
        /// <param name="p_descrip">Descripción.</param>
        public TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta(string p_cod, string p_descrip)
        {
            // Fields are init-only, so once built the response object cannot be reassigned.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta"/> que recibe la API.</returns>
        public static TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta DeModeloDeCasoDeUso(ITiposEstadoOfertaVentaDameListaOld.TipoEstadoOfertaVenta p_valor)
        {
            // A null value returns null. This file declares no ModeloDeRespuesta extension for the
            // type, so callers must use this method directly.
            return p_valor == null ? null : new TiposEstadoOfertaVentaDameListaOldOkTipoEstadoOfertaVenta(
                            p_valor.Cod,
                            p_valor.Descrip);
        }
    }

}

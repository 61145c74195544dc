using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposFacturaVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposFacturaVenta
{
    /// <summary>
    /// Tipo de factura venta.
    /// </summary>
    [DataContract(Name = "TiposFacturaVentaDameListaOldOkTipoFacturaVenta")]
    public class TiposFacturaVentaDameListaOldOkTipoFacturaVenta
    {
        /// <summary>
        /// Código.
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Descripción.
        /// </summary>
        /// <example>COMERCIAL INTRACOMUNITARIA</example>
        [Required]
        public string Descrip { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_cod">Código.</param>
        /// <param name="p_descrip">Descripción.</param>
        public TiposFacturaVentaDameListaOldOkTipoFacturaVenta(string p_cod, string p_descrip)
        {
            // Both fields are Required in metadata, but the constructor accepts nulls without
            // checking.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposFacturaVentaDameListaOldOkTipoFacturaVenta"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposFacturaVentaDameListaOldOkTipoFacturaVenta"/> que recibe la API.</returns>
        public static TiposFacturaVentaDameListaOldOkTipoFacturaVenta DeModeloDeCasoDeUso(ITiposFacturaVentaDameListaOld.TipoFacturaVenta p_valor)
        {
            // A null source yields a null element instead of throwing.
            return p_valor == null ? null : new TiposFacturaVentaDameListaOldOkTipoFacturaVenta(
                            p_valor.Cod,
                            p_valor.Descrip);
        }
    }

    /// <summary>
    /// Provides ModeloDeRespuesta so the controller can map results with Select.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Método para transformar un <see cref="ITiposFacturaVentaDameListaOld.TipoFacturaVenta"/>
        /// en un <see cref="TiposFacturaVentaDameListaOldOkTipoFacturaVenta"/>.
        /// </summary>
        /// <param name="p_valor">
        /// <see cref="ITiposFacturaVentaDameListaOld.TipoFacturaVenta"/> a transformar.
        /// </param>
        /// <returns>
        /// <see cref="TiposFacturaVentaDameListaOldOkTipoFacturaVenta"/> transformado.
        /// </returns>
        public static TiposFacturaVentaDameListaOldOkTipoFacturaVenta ModeloDeRespuesta(this ITiposFacturaVentaDameListaOld.TipoFacturaVenta p_valor)
            => TiposFacturaVentaDameListaOldOkTipoFacturaVenta.DeModeloDeCasoDeUso(p_valor);

    }
}

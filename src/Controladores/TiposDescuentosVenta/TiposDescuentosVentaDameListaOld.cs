using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposDescuentosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposDescuentosVenta
{
    /// <summary>
    /// Tipo de descuento de venta.
    /// </summary>
    [DataContract(Name = "TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta")]
    public class TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta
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
        public TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta(string p_cod, string p_descrip)
        {
            // Values are stored as received, with no trimming or null check.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta"/> que recibe la API.</returns>
        public static TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta DeModeloDeCasoDeUso(ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta p_valor)
        {
            // Null maps to null and is kept in the resulting array.
            return p_valor == null ? null : new TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta(
                            p_valor.Cod,
                            p_valor.Descrip);
        }
    }

    /// <summary>
    /// ModeloDeRespuesta delegates to DeModeloDeCasoDeUso.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Método para transformar un <see cref="ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta"/>
        /// en un <see cref="TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta"/>.
        /// </summary>
        /// <param name="p_valor">
        /// <see cref="ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta"/> a transformar.
        /// </param>
        /// <returns>
        /// <see cref="TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta"/> transformado.
        /// </returns>
        public static TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta ModeloDeRespuesta(this ITiposDescuentosVentaDameListaOld.TipoDescuentoVenta p_valor)
            => TiposDescuentosVentaDameListaOldOkTipoDescuentoVenta.DeModeloDeCasoDeUso(p_valor);

    }
}

using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposObservacionArticulo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposObservacionArticulo
{
    /// <summary>
    /// Tipo de observación de artículo.
    /// </summary>
    [DataContract(Name = "TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo")]
    public class TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo
    {
        /// <summary>
        /// Código.
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Descripción.
        /// </summary>
        public string Descrip { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_cod">Código.</param>
        /// <param name="p_descrip">Descripción.</param>
        public TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo(string p_cod, string p_descrip)
        {
            // Descrip is not marked Required here, unlike Cod, so validation metadata allows it to
            // be missing.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo"/> que recibe la API.</returns>
        public static TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo DeModeloDeCasoDeUso(ITiposObservacionArticuloDameListaOld.TiposObservacionArticulo p_valor)
        {
            // A null use case value maps to a null response element, so the returned array can
            // contain null entries rather than skipping them.
            return p_valor == null ? null : new TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo(
                            p_valor.Cod,
                            p_valor.Descrip);
        }
    }

    /// <summary>
    /// Extensiones is declared in each controller namespace; the ModeloDeRespuesta overloads differ
    /// only in their parameter type.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Método para transformar un <see cref="ITiposObservacionArticuloDameListaOld.TiposObservacionArticulo"/>
        /// en un <see cref="TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo"/>.
        /// </summary>
        /// <param name="p_valor">
        /// <see cref="ITiposObservacionArticuloDameListaOld.TiposObservacionArticulo"/> a transformar.
        /// </param>
        /// <returns>
        /// <see cref="TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo"/> transformado.
        /// </returns>
        public static TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo ModeloDeRespuesta(this ITiposObservacionArticuloDameListaOld.TiposObservacionArticulo p_valor)
            => TiposObservacionArticuloDameListaOldOkTiposObservacionArticulo.DeModeloDeCasoDeUso(p_valor);

    }
}

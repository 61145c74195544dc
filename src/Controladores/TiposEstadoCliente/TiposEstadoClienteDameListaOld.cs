using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoCliente
{
    /// <summary>
    /// Tipo de estado de cliente.
    /// </summary>
    [DataContract(Name = "TiposEstadoClienteDameListaOldOkTipoEstadoCliente")]
    public class TiposEstadoClienteDameListaOldOkTipoEstadoCliente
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
        public TiposEstadoClienteDameListaOldOkTipoEstadoCliente(string p_cod, string p_descrip)
        {
            // No validation runs in the constructor; Required only affects model metadata.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposEstadoClienteDameListaOldOkTipoEstadoCliente"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposEstadoClienteDameListaOldOkTipoEstadoCliente"/> que recibe la API.</returns>
        public static TiposEstadoClienteDameListaOldOkTipoEstadoCliente DeModeloDeCasoDeUso(ITiposEstadoClienteDameListaOld.TipoEstadoCliente p_valor)
        {
            // Null input gives a null element in the response array.
            return p_valor == null ? null : new TiposEstadoClienteDameListaOldOkTipoEstadoCliente(
                            p_valor.Cod,
                            p_valor.Descrip);
        }
    }

    /// <summary>
    /// Adapter used by the controller's Select.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Método para transformar un <see cref="ITiposEstadoClienteDameListaOld.TipoEstadoCliente"/>
        /// en un <see cref="TiposEstadoClienteDameListaOldOkTipoEstadoCliente"/>.
        /// </summary>
        /// <param name="p_valor">
        /// <see cref="ITiposEstadoClienteDameListaOld.TipoEstadoCliente"/> a transformar.
        /// </param>
        /// <returns>
        /// <see cref="TiposEstadoClienteDameListaOldOkTipoEstadoCliente"/> transformado.
        /// </returns>
        public static TiposEstadoClienteDameListaOldOkTipoEstadoCliente ModeloDeRespuesta(this ITiposEstadoClienteDameListaOld.TipoEstadoCliente p_valor)
            => TiposEstadoClienteDameListaOldOkTipoEstadoCliente.DeModeloDeCasoDeUso(p_valor);

    }
}

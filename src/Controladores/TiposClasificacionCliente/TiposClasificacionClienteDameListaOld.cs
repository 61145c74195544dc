using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposClasificacionCliente;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposClasificacionCliente
{
    /// <summary>
    /// Tipo de clasificación de cliente.
    /// </summary>
    [DataContract(Name = "TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente")]
    public class TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente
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
        /// X.
        /// </summary>
        [Required]
        public string Codlibre_sn { get; init; }
        /// <summary>
        /// S/N.
        /// </summary>
        [Required]
        public string Num_sn { get; init; }
        /// <summary>
        /// N.dígitos.
        /// </summary>
        [Required]
        public int N_digitos { get; init; }
        /// <summary>
        /// N_decim and Ggclatip_pad are nullable and not Required, so they may be missing from the
        /// response while the other fields are not.
        /// </summary>
        public int? N_decim { get; init; }
        /// <summary>
        /// This is the only nullable reference field in the type.
        /// </summary>
        public string? Ggclatip_pad { get; init; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="p_cod">Código.</param>
        /// <param name="p_descrip">Descripción.</param>
        /// <param name="p_codlibre_sn">X.</param>
        /// <param name="p_num_sn">S/N.</param>
        /// <param name="p_n_digitos">N.dígitos.</param>
        /// <param name="p_n_decim"></param>
        /// <param name="p_ggclatip_pad"></param>
        public TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente(string p_cod, string p_descrip, string p_codlibre_sn, string p_num_sn, int p_n_digitos, int? p_n_decim, string? p_ggclatip_pad)
        {
            // The constructor's parameter order must match the argument order in
            // DeModeloDeCasoDeUso, because adjacent parameters share types and a swap would still
            // compile.
            this.Cod = p_cod;
            this.Descrip = p_descrip;
            this.Codlibre_sn = p_codlibre_sn;
            this.Num_sn = p_num_sn;
            // N_digitos is a non-nullable int, so it always serialises as a number, 0 when unset.
            this.N_digitos = p_n_digitos;
            this.N_decim = p_n_decim;
            this.Ggclatip_pad = p_ggclatip_pad;
        }

        /// <summary>
        /// Método estático para crear un <see cref="TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente"/>
        /// a partir del modelo devuelto por el caso de uso.
        /// </summary>
        /// <param name="p_valor">Valor devuelto por el caso de uso.</param>
        /// <returns>Un <see cref="TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente"/> que recibe la API.</returns>
        public static TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente DeModeloDeCasoDeUso(ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente p_valor)
        {
            // The argument order mirrors the constructor; swapping Codlibre_sn and Num_sn, both
            // strings, would compile silently. A null input yields null.
            return p_valor == null ? null : new TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente(
                            p_valor.Cod,
                            p_valor.Descrip,
                            p_valor.Codlibre_sn,
                            p_valor.Num_sn,
                            p_valor.N_digitos,
                            p_valor.N_decim,
                            p_valor.Ggclatip_pad);
        }
    }

    /// <summary>
    /// Adapter used by the controller's projection.
    /// </summary>
    public static class Extensiones
    {
        /// <summary>
        /// Método para transformar un <see cref="ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente"/>
        /// en un <see cref="TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente"/>.
        /// </summary>
        /// <param name="p_valor">
        /// <see cref="ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente"/> a transformar.
        /// </param>
        /// <returns>
        /// <see cref="TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente"/> transformado.
        /// </returns>
        public static TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente ModeloDeRespuesta(this ITiposClasificacionClienteDameListaOld.TipoClasificacionCliente p_valor)
            => TiposClasificacionClienteDameListaOldOkTipoClasificacionCliente.DeModeloDeCasoDeUso(p_valor);

    }
}

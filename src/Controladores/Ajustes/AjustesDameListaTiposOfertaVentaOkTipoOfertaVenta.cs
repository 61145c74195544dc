using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes
{
    /// <summary>
    /// The contract name is fixed here, so renaming the class does not change the name clients see.
    /// Only Cod and Descrip are marked [Required]; Ggestado_cod and Ggestado_des may come back
    /// null.
    /// </summary>
    [DataContract(Name = "AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta")]
    public class AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta
    {
        /// <summary>
        /// Código de este tipo de oferta (Atributo <see cref="IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta.Cod" /> del caso de uso)
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Esto es... descrip (Atributo <see cref="IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta.Descrip" /> del caso de uso)
        /// </summary>
        [Required]
        public string Descrip { get; init; }
        /// <summary>
        /// Esto es... ggestado_cod (Atributo <see cref="IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta.Ggestado_cod" /> del caso de uso)
        /// </summary>
        public string Ggestado_cod { get; init; }
        /// <summary>
        /// Esto es... ggestado_des (Atributo <see cref="IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta.Ggestado_des" /> del caso de uso)
        /// </summary>
        public string Ggestado_des { get; init; }

        /// <summary>
        /// The parameter order must match the call in AModeloDeRespuesta. All four values are
        /// strings, so swapping two of them still compiles but puts the values in the wrong fields.
        /// </summary>
        public AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta(string p_cod, string p_descrip, string p_ggestado_cod, string p_ggestado_des)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Ggestado_cod = p_ggestado_cod;
            Ggestado_des = p_ggestado_des;
        }

        /// <summary>
        /// Maps one use-case item to its response model. A null item gives null rather than an
        /// exception, so a list may hold null entries.
        /// </summary>
        public static AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta AModeloDeRespuesta(IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta p_valor)
        {
            if (p_valor is not null)
            {
                // Arguments follow the constructor order: code, description, then the two Ggestado
                // values.
                return new AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta(p_valor.Cod, p_valor.Descrip, p_valor.Ggestado_cod, p_valor.Ggestado_des);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Alias of AModeloDeRespuesta. Both entry points must keep the same null handling.
        /// </summary>
        public static AjustesDameListaTiposOfertaVentaOkTipoOfertaVenta DeModeloDeCasoDeUso(IAjustesDameListaTiposOfertaVenta.TipoOfertaVenta p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}

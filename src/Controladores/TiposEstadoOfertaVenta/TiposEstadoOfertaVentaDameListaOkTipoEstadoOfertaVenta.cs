/*
 * Response model for one sale-offer state type, holding a code and a description that are both
 * marked Required. AModeloDeRespuesta copies them from the use-case TipoEstadoOfertaVenta, and
 * DeModeloDeCasoDeUso repeats that call.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoOfertaVenta;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoOfertaVenta;

//**********************************************
//     Módulo/Controlador/Tipos estado oferta venta/Dame lista
//**********************************************
[DataContract(Name = "TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta")]
public class TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta
{
    /// <summary>
    /// Required on Cod and Descrip is checked only by DataAnnotations validation; the constructor
    /// accepts null for either.
    /// </summary>
    [Required]
    public string Cod { get; init; }

    [Required]
    public string Descrip { get; init; }

    public TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta(string p_cod, string p_descrip)
    {
        this.Cod = p_cod;
        this.Descrip = p_descrip;
    }

    /// <summary>
    /// A null input gives a null output. Otherwise the two strings are copied unchanged, with no
    /// trimming or formatting applied.
    /// </summary>
    public static TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta? AModeloDeRespuesta(ITiposEstadoOfertaVentaDameLista.TipoEstadoOfertaVenta? p_valor)
    {
        if(p_valor is not null)
        {
            return new TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta(p_valor.Cod, p_valor.Descrip);
        }

        return default;
    }

    public static TiposEstadoOfertaVentaDameListaOkTipoEstadoOfertaVenta? DeModeloDeCasoDeUso(ITiposEstadoOfertaVentaDameLista.TipoEstadoOfertaVenta? p_valor) => AModeloDeRespuesta(p_valor);
}

/*
 * Response model for one sale-order state type, with a required code and description. The static
 * AModeloDeRespuesta fills it from the use-case TipoEstadoPedidoVenta, and DeModeloDeCasoDeUso is
 * the same call under another name.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposEstadoPedidoVenta;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.TiposEstadoPedidoVenta;

//**********************************************
//     Módulo/Controlador/Tipos estado pedido venta/Dame lista
//**********************************************
[DataContract(Name = "TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta")]
public class TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta
{
    /// <summary>
    /// Both Required marks act only under DataAnnotations validation; the constructor itself
    /// accepts null for Cod or Descrip.
    /// </summary>
    [Required]
    public string Cod { get; init; }

    [Required]
    public string Descrip { get; init; }

    public TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta(string p_cod, string p_descrip)
    {
        this.Cod = p_cod;
        this.Descrip = p_descrip;
    }

    /// <summary>
    /// Copies Cod and Descrip unchanged; a null source returns null.
    /// </summary>
    public static TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta? AModeloDeRespuesta(ITiposEstadoPedidoVentaDameLista.TipoEstadoPedidoVenta? p_valor)
    {
        if(p_valor is not null)
        {
            return new TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta(p_valor.Cod, p_valor.Descrip);
        }

        return default;
    }

    public static TiposEstadoPedidoVentaDameListaOkTipoEstadoPedidoVenta? DeModeloDeCasoDeUso(ITiposEstadoPedidoVentaDameLista.TipoEstadoPedidoVenta? p_valor) => AModeloDeRespuesta(p_valor);
}

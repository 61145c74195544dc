/*
 * Copies one IDescuentosPedidoCompraDameLista.Descuento row into an immutable response object,
 * field for field and without conversion; a null source gives a null result.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// nameof ties the contract name to the class name, so renaming the class also renames the
/// contract.
/// </summary>
[DataContract(Name = nameof(DescuentosPedidoCompraDameListaOkDescuento))]
public class DescuentosPedidoCompraDameListaOkDescuento
{
    public string Ggdtotip_cod { get; init; }

    public string Ggdtotip_des { get; init; }

    public decimal Base { get; init; }

    public decimal Pj_dto { get; init; }

    public decimal Importe { get; init; }

    public string Monedas_cod { get; init; }

    public string Monedas_des { get; init; }

    public string Monedas_iso { get; init; }

    /// <summary>
    /// Arguments are positional and several share a type, so swapping two strings or two decimals
    /// compiles and silently misplaces values.
    /// </summary>
    public DescuentosPedidoCompraDameListaOkDescuento(string p_ggdtotip_cod, string p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        Ggdtotip_cod = p_ggdtotip_cod;
        Ggdtotip_des = p_ggdtotip_des;
        Base = p_base;
        Pj_dto = p_pj_dto;
        Importe = p_importe;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// A null source gives a null result rather than an exception.
    /// </summary>
    public static DescuentosPedidoCompraDameListaOkDescuento AModeloDeRespuesta(IDescuentosPedidoCompraDameLista.Descuento p_valor)
    {
        return p_valor is not null ?
            new DescuentosPedidoCompraDameListaOkDescuento(
                  p_valor.Ggdtotip_cod,
                  p_valor.Ggdtotip_des,
                  p_valor.Base,
                  p_valor.Pj_dto,
                  p_valor.Importe,
                  p_valor.Monedas_cod,
                  p_valor.Monedas_des,
                  p_valor.Monedas_iso
            ) : null;
    }

    /// <summary>
    /// Returns the same result as AModeloDeRespuesta under a second name.
    /// </summary>
    public static DescuentosPedidoCompraDameListaOkDescuento DeModeloDeCasoDeUso(IDescuentosPedidoCompraDameLista.Descuento p_valor) => AModeloDeRespuesta(p_valor);
}

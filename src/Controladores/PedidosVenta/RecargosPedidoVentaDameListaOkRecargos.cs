/*
 * Copies one IRecargosPedidoVentaDameLista.Recargos row into an immutable response object with the
 * same eight fields, unchanged; a null source gives null.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// nameof keeps the contract name equal to the class name, including the plural Recargos.
/// </summary>
[DataContract(Name = nameof(RecargosPedidoVentaDameListaOkRecargos))]
public class RecargosPedidoVentaDameListaOkRecargos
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
    /// Arguments are positional and several share a type, so a swapped pair of strings or decimals
    /// compiles and misplaces values without any error.
    /// </summary>
    public RecargosPedidoVentaDameListaOkRecargos(string p_ggdtotip_cod, string p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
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
    /// A null source yields null instead of throwing, so callers that map a list may get null
    /// entries.
    /// </summary>
    public static RecargosPedidoVentaDameListaOkRecargos AModeloDeRespuesta(IRecargosPedidoVentaDameLista.Recargos p_valor)
    {
        return p_valor is not null ?
            new RecargosPedidoVentaDameListaOkRecargos(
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
    /// A second name for AModeloDeRespuesta, with the same result.
    /// </summary>
    public static RecargosPedidoVentaDameListaOkRecargos DeModeloDeCasoDeUso(IRecargosPedidoVentaDameLista.Recargos p_valor) => AModeloDeRespuesta(p_valor);
}

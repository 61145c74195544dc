/*
 * Builds the response shape of one surcharge entry in a sales offer's list from the use-case model
 * IRecargosOfertaVentaDameLista.Recargo, copying its eight fields one to one. A null source yields
 * null, and DeModeloDeCasoDeUso only forwards to AModeloDeRespuesta.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = nameof(RecargosOfertaVentaDameListaOkRecargo))]
public class RecargosOfertaVentaDameListaOkRecargo
{
    public RecargosOfertaVentaDameListaOkRecargo(string p_ggdtotip_cod, string p_ggdtotip_des, decimal p_base, decimal p_pj_dto, decimal p_importe, string p_monedas_cod, string p_monedas_des, string p_monedas_iso)
    {
        this.Ggdtotip_cod = p_ggdtotip_cod;
        this.Ggdtotip_des = p_ggdtotip_des;
        this.Base = p_base;
        this.Pj_dto = p_pj_dto;
        this.Importe = p_importe;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Monedas_iso = p_monedas_iso;
    }

    public string Ggdtotip_cod { get; init; }

    public string Ggdtotip_des { get; init; }

    /// <summary>
    /// Base, Pj_dto and Importe are copied as given; nothing here derives Importe from Base and
    /// Pj_dto, so all three values come from the use case.
    /// </summary>
    public decimal Base { get; init; }

    public decimal Pj_dto { get; init; }

    public decimal Importe { get; init; }

    public string Monedas_cod { get; init; }

    public string Monedas_des { get; init; }

    public string Monedas_iso { get; init; }

    /// <summary>
    /// The constructor call passes fields by position and five of them are strings, so the argument
    /// order must match the constructor's parameter order; a swapped pair would still compile.
    /// </summary>
    public static RecargosOfertaVentaDameListaOkRecargo AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRecargosOfertaVentaDameLista.Recargo p_valor)
    {
        if (p_valor is not null)
            return new RecargosOfertaVentaDameListaOkRecargo(p_valor.Ggdtotip_cod, p_valor.Ggdtotip_des, p_valor.Base, p_valor.Pj_dto, p_valor.Importe, p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
        else
            return default;
    }

    /// <summary>
    /// Only forwards to AModeloDeRespuesta.
    /// </summary>
    public static RecargosOfertaVentaDameListaOkRecargo DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRecargosOfertaVentaDameLista.Recargo p_valor)
    {
        return RecargosOfertaVentaDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }
}

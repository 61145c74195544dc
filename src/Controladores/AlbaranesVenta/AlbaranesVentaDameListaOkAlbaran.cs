using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

#region Modelos

/// <summary>
/// Modelo que representa un copia de las propiedades del modelo del caso de uso.
/// </summary>
[DataContract(Name = "AlbaranesVentaDameListaOkAlbaran")]
public class AlbaranesVentaDameListaOkAlbaran
{
    /// <summary>
    /// Obtiene o establece el identificador del tipo de albarán.
    /// </summary>
    [Required]
    public string Ggalbtip_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción del tipo de albarán.
    /// </summary>
    public string? Ggalbtip_des { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador del albarán.
    /// </summary>
    [Required]
    public int N_albaran { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador del cliente.
    /// </summary>
    [Required]
    public int Ggclipr_cod { get; init; }
    /// <summary>
    /// Obtiene o establece el nombre del cliente.
    /// </summary>
    public string? Ggclipr_nom { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador del agente.
    /// </summary>
    public int? Gvagente_cod { get; init; }
    /// <summary>
    /// Obtiene o establece el nombre del agente.
    /// </summary>
    public string? Gvagente_nom { get; init; }
    /// <summary>
    /// Obtiene o establece la fecha del albarán.
    /// </summary>
    [Required]
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_albaran { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador del estado.
    /// </summary>
    [Required]
    public string Ggestado_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción del estado.
    /// </summary>
    public string? Ggestado_des { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador de la razón social.
    /// </summary>
    [Required]
    public string Rsocial_cod { get; init; }
    /// <summary>
    /// Obtiene o establece el nombre de la razón social.
    /// </summary>
    public string? Rsocial_nom { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador del modo de envío.
    /// </summary>
    public string? Ggmenvio_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción del modo de envío.
    /// </summary>
    public string? Ggmenvio_des { get; init; }
    /// <summary>
    /// Obtiene o establece el tipo de portes y pagos.
    /// </summary>
    public AlbaranPortPag Portpag { get; init; }
    /// <summary>
    /// Obtiene o establece el texto de atención.
    /// </summary>
    public string? Atte { get; init; }
    /// <summary>
    /// Obtiene o establece el identificador de la moneda.
    /// </summary>
    public string? Monedas_cod { get; init; }
    /// <summary>
    /// Obtiene o establece la descripción de la moneda.
    /// </summary>
    public string? Monedas_des { get; init; }
    /// <summary>
    /// Obtiene o establece el importe de las líneas.
    /// </summary>
    public decimal Importe_lineas { get; init; }
    /// <summary>
    /// Obtiene o establece el importe del descuento.
    /// </summary>
    public decimal Importe_dto { get; init; }
    /// <summary>
    /// Obtiene o establece el importe de los impuestos.
    /// </summary>
    public decimal Importe_impu { get; init; }
    /// <summary>
    /// Obtiene o establece el importe total.
    /// </summary>
    public decimal Importe_total { get; init; }
    /// <summary>
    /// Obtiene o establece si tiene historial de cambios.
    /// </summary>
    public string? Hist_sn { get; init; }
    /// <summary>
    /// Obtiene o establece la referencia del albarán del proveedor.
    /// </summary>
    public string? Su_ref_albaran { get; init; }
    /// <summary>
    /// Obtiene o establece la clasificación 1 del cliente.
    /// </summary>
    public string? ClasifCli1 { get; init; }
    /// <summary>
    /// Obtiene o establece la clasificación 2 del cliente.
    /// </summary>
    public string? ClasifCli2 { get; init; }
    /// <summary>
    /// Obtiene o establece la clasificación 3 del cliente.
    /// </summary>
    public string? ClasifCli3 { get; init; }
    /// <summary>
    /// Obtiene o establece el comentario.
    /// </summary>
    public string? Comentario { get; init; }
    /// <summary>
    /// Obtiene o establece el importe del recargo.
    /// </summary>
    public decimal Importe_rec { get; init; }
    /// <summary>
    /// Obtiene o establece el código ISO de la moneda.
    /// </summary>
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_ggalbtip_cod">Ggalbtip_cod.</param>
    /// <param name="p_ggalbtip_des">Ggalbtip_des.</param>
    /// <param name="p_n_albaran">N_albaran.</param>
    /// <param name="p_ggclipr_cod">Ggclipr_cod.</param>
    /// <param name="p_ggclipr_nom">Ggclipr_nom.</param>
    /// <param name="p_gvagente_cod">Gvagente_cod.</param>
    /// <param name="p_gvagente_nom">Gvagente_nom.</param>
    /// <param name="p_f_albaran">F_albaran.</param>
    /// <param name="p_ggestado_cod">Ggestado_cod.</param>
    /// <param name="p_ggestado_des">Ggestado_des.</param>
    /// <param name="p_rsocial_cod">Rsocial_cod.</param>
    /// <param name="p_rsocial_nom">Rsocial_nom.</param>
    /// <param name="p_ggmenvio_cod">Ggmenvio_cod.</param>
    /// <param name="p_ggmenvio_des">Ggmenvio_des.</param>
    /// <param name="p_portpag">Portpag.</param>
    /// <param name="p_atte">Atte.</param>
    /// <param name="p_monedas_cod">Monedas_cod.</param>
    /// <param name="p_monedas_des">Monedas_des.</param>
    /// <param name="p_importe_lineas">Importe_lineas.</param>
    /// <param name="p_importe_dto">Importe_dto.</param>
    /// <param name="p_importe_impu">Importe_impu.</param>
    /// <param name="p_importe_total">Importe_total.</param>
    /// <param name="p_hist_sn">Hist_sn.</param>
    /// <param name="p_su_ref_albaran">Su_ref_albaran.</param>
    /// <param name="p_clasifCli1">ClasifCli1.</param>
    /// <param name="p_clasifCli2">ClasifCli2.</param>
    /// <param name="p_clasifCli3">ClasifCli3.</param>
    /// <param name="p_comentario">Comentario.</param>
    /// <param name="p_importe_rec">Importe_rec.</param>
    /// <param name="p_monedas_iso">Monedas_iso.</param>
    public AlbaranesVentaDameListaOkAlbaran(string p_ggalbtip_cod, string? p_ggalbtip_des, int p_n_albaran, int p_ggclipr_cod, string? p_ggclipr_nom, int? p_gvagente_cod, string? p_gvagente_nom, DateTime p_f_albaran, string p_ggestado_cod, string? p_ggestado_des, string p_rsocial_cod, string? p_rsocial_nom, string? p_ggmenvio_cod, string? p_ggmenvio_des, AlbaranPortPag p_portpag, string? p_atte, string? p_monedas_cod, string? p_monedas_des, decimal p_importe_lineas, decimal p_importe_dto, decimal p_importe_impu, decimal p_importe_total, string? p_hist_sn, string? p_su_ref_albaran, string? p_clasifCli1, string? p_clasifCli2, string? p_clasifCli3, string? p_comentario, decimal p_importe_rec, string? p_monedas_iso)
    {
        // This mirrors the detail model, but the constructor takes Monedas_cod and Monedas_des
        // after Atte, not after Rsocial_nom. The JSON property names match the detail model, while
        // the parameter order does not.
        this.Ggalbtip_cod = p_ggalbtip_cod;
        this.Ggalbtip_des = p_ggalbtip_des;
        this.N_albaran = p_n_albaran;
        this.Ggclipr_cod = p_ggclipr_cod;
        this.Ggclipr_nom = p_ggclipr_nom;
        this.Gvagente_cod = p_gvagente_cod;
        this.Gvagente_nom = p_gvagente_nom;
        // The date goes through ConversorDate, the same as in the detail model, so list and detail
        // responses format F_albaran the same way.
        this.F_albaran = p_f_albaran;
        this.Ggestado_cod = p_ggestado_cod;
        this.Ggestado_des = p_ggestado_des;
        this.Rsocial_cod = p_rsocial_cod;
        this.Rsocial_nom = p_rsocial_nom;
        this.Ggmenvio_cod = p_ggmenvio_cod;
        this.Ggmenvio_des = p_ggmenvio_des;
        // A non-nullable enum is always serialized as one of the four codes.
        this.Portpag = p_portpag;
        this.Atte = p_atte;
        this.Monedas_cod = p_monedas_cod;
        this.Monedas_des = p_monedas_des;
        this.Importe_lineas = p_importe_lineas;
        this.Importe_dto = p_importe_dto;
        this.Importe_impu = p_importe_impu;
        // The amounts are copied unchanged from the use-case result, with no rounding or
        // cross-checking between them.
        this.Importe_total = p_importe_total;
        this.Hist_sn = p_hist_sn;
        this.Su_ref_albaran = p_su_ref_albaran;
        this.ClasifCli1 = p_clasifCli1;
        this.ClasifCli2 = p_clasifCli2;
        this.ClasifCli3 = p_clasifCli3;
        this.Comentario = p_comentario;
        this.Importe_rec = p_importe_rec;
        this.Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameListaOkAlbaran? AModeloDeRespuesta(IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran? p_valor)
    {
        // A null list row gives a null response row. Skipping or keeping those nulls is left to
        // the caller.
        if (p_valor is not null)
        {
            // Named arguments protect against the parameter order that differs from the detail
            // model. A positional call copied from the detail code would compile and still swap
            // values.
            return new AlbaranesVentaDameListaOkAlbaran(
                p_ggalbtip_cod: p_valor.Ggalbtip_cod,
                p_ggalbtip_des: p_valor.Ggalbtip_des,
                p_n_albaran: p_valor.N_albaran,
                p_ggclipr_cod: p_valor.Ggclipr_cod,
                p_ggclipr_nom: p_valor.Ggclipr_nom,
                p_gvagente_cod: p_valor.Gvagente_cod,
                p_gvagente_nom: p_valor.Gvagente_nom,
                p_f_albaran: p_valor.F_albaran,
                p_ggestado_cod: p_valor.Ggestado_cod,
                p_ggestado_des: p_valor.Ggestado_des,
                p_rsocial_cod: p_valor.Rsocial_cod,
                p_rsocial_nom: p_valor.Rsocial_nom,
                p_ggmenvio_cod: p_valor.Ggmenvio_cod,
                p_ggmenvio_des: p_valor.Ggmenvio_des,
                p_portpag:
                    AlbaranPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_atte: p_valor.Atte,
                p_monedas_cod: p_valor.Monedas_cod,
                p_monedas_des: p_valor.Monedas_des,
                p_importe_lineas: p_valor.Importe_lineas,
                p_importe_dto: p_valor.Importe_dto,
                p_importe_impu: p_valor.Importe_impu,
                p_importe_total: p_valor.Importe_total,
                p_hist_sn: p_valor.Hist_sn,
                p_su_ref_albaran: p_valor.Su_ref_albaran,
                p_clasifCli1: p_valor.ClasifCli1,
                p_clasifCli2: p_valor.ClasifCli2,
                p_clasifCli3: p_valor.ClasifCli3,
                p_comentario: p_valor.Comentario,
                p_importe_rec: p_valor.Importe_rec,
                p_monedas_iso: p_valor.Monedas_iso);
        }

        // Reached only when p_valor is null.
        return null;
    }

    /// <summary>
    /// Convierte el modelo del caso de uso en un modelo del controlador.
    /// </summary>
    /// <param name="p_valor"> Modelo de casos de uso.</param>
    /// <returns>Modelo del controlador.</returns>
    public static AlbaranesVentaDameListaOkAlbaran? DeModeloDeCasoDeUso(IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran? p_valor)
    {
        // An alias that always gives the same result as AModeloDeRespuesta.
        return AModeloDeRespuesta(p_valor);
    }
    
    /// <summary>
    /// Enumerado específico del controlador. Representa el tipo de portes y pagos del albarán.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "AlbaranesVentaDameListaOkAlbaranAlbaranPortPag")]
    public enum AlbaranPortPag
    {
        /// <summary>
        /// Pagados
        /// </summary>
        [EnumMember(Value = "PAGADOS")]
        Pagados,
        
        /// <summary>
        /// Debidos
        /// </summary>
        [EnumMember(Value = "DEBIDOS")]
        Debidos,
        
        /// <summary>
        /// Cargados
        /// </summary>
        [EnumMember(Value = "CARGADOS")]
        Cargados,
        
        /// <summary>
        /// Sin determinar
        /// </summary>
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar
    }

    /// <summary>
    /// Métodos de extensión para el enumerado específico.
    /// </summary>
    public static class AlbaranPortPagExtensiones
    {
        /// <summary>
        /// Convierte el modelo del caso de uso en un modelo del controlador.
        /// </summary>
        /// <param name="p_valor"> Modelo de casos de uso.</param>
        /// <returns>Modelo del controlador.</returns>
        public static AlbaranPortPag AModeloDeRespuesta(IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag
            p_valor)
        {
            // This maps by member name, so the numeric order of the use-case enum and the
            // controller enum does not have to match.
            switch (p_valor)
            {
                // The JSON strings come from the EnumMember values: "PAGADOS", "DEBIDOS",
                // "CARGADOS", "SIN-DETERMINAR". They match the detail model's enum, so both
                // endpoints send the same codes.
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Pagados:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Pagados;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Debidos:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Debidos;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Cargados:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Cargados;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Sin_determinar:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Sin_determinar;
                // A value outside the four named members makes the response fail with
                // ParametrosIncorrectosException. A new use-case member needs a case here and in
                // the nullable overload.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }
        
        /// <summary>
        /// Convierte el modelo del caso de uso en un modelo del controlador.
        /// </summary>
        /// <param name="p_valor"> Modelo de casos de uso.</param>
        /// <returns>Modelo del controlador.</returns>
        public static AlbaranPortPag? AModeloDeRespuesta(IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag?
            p_valor)
        {
            // Null passes through as null. Non-null values follow the same mapping and can throw
            // the same way.
            if (p_valor is null) return null;
            switch (p_valor.Value)
            {
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Pagados:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Pagados;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Debidos:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Debidos;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Cargados:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Cargados;
                case IAlbaranesVentaDameLista.Resultados.ResultadosAlbaran.AlbaranPortPag.Sin_determinar:
                    return AlbaranesVentaDameListaOkAlbaran.AlbaranPortPag.Sin_determinar;
                default:
                    // Same failure rule as the non-nullable overload.
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}
#endregion

/*
 * Builds the response model for one item of the IAlbaranesCompraDameLista result by copying a
 * use-case Albaran field by field. AModeloDeRespuesta does the conversion. It passes strings,
 * numbers and the date straight through. The two enum fields, Portpag and Hist_sn, go through
 * nested helper classes that map each use-case member to the response member of the same name.
 * DeModeloDeCasoDeUso only forwards to AModeloDeRespuesta. Attributes decide how the model is
 * serialized and validated: the nested enums carry EnumMember text values, F_albaran uses
 * ConversorDate, and some members are marked [Required].
 */
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

[DataContract(Name = "AlbaranesCompraDameListaOkAlbaran")]
public class AlbaranesCompraDameListaOkAlbaran
{
    /// <summary>
    /// Six members are marked [Required]: this one, N_albaran, Ggclipr_cod, F_albaran, Ggestado_cod
    /// and Rsocial_cod. No other member, including every amount and description, has a validation
    /// attribute.
    /// </summary>
    [Required]
    public string Ggalbtip_cod { get; init; }

    public string Ggalbtip_des { get; init; }

    [Required]
    public int N_albaran { get; init; }

    [Required]
    public int Ggclipr_cod { get; init; }

    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// This is the only nullable number in the model, so a null agent code from the use-case model
    /// is kept as null. Every other int and decimal here always holds a value.
    /// </summary>
    public int? Gvagente_cod { get; init; }

    public string Gvagente_nom { get; init; }

    /// <summary>
    /// Serialized through ConversorDate instead of the default DateTime handling. The value is
    /// copied from the use-case model as it is, with no change made here.
    /// </summary>
    [Required]
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_albaran { get; init; }

    [Required]
    public string Ggestado_cod { get; init; }

    public string Ggestado_des { get; init; }

    [Required]
    public string Rsocial_cod { get; init; }

    public string Rsocial_nom { get; init; }

    public string Ggmenvio_cod { get; init; }

    public string Ggmenvio_des { get; init; }

    /// <summary>
    /// Holds the response-side enum, not the use-case one. AModeloDeRespuesta maps between the two
    /// and throws ParametrosIncorrectosException for any value outside the four named members.
    /// </summary>
    public AlbaranPortPag Portpag { get; init; }

    public string Atte { get; init; }

    public string Monedas_cod { get; init; }

    public string Monedas_des { get; init; }

    public decimal Importe_lineas { get; init; }

    public decimal Importe_dto { get; init; }

    public decimal Importe_impu { get; init; }

    public decimal Importe_total { get; init; }

    /// <summary>
    /// Also a response-side enum, filled by AlbaranHistoricoExtensiones from the use-case value;
    /// only S and N map, and any other value throws.
    /// </summary>
    public AlbaranHistorico Hist_sn { get; init; }

    public string Su_ref_albaran { get; init; }

    public string ClasifPro1 { get; init; }

    public string ClasifPro2 { get; init; }

    public string ClasifPro3 { get; init; }

    public string Comentario { get; init; }

    public decimal Importe_rec { get; init; }

    public string Monedas_iso { get; init; }

    /// <summary>
    /// Assigns each argument to the property of the same name, with no checks, so null strings and
    /// any amounts are accepted. Because the setters are init-only, nothing can change a property
    /// after construction except an object initializer or a with expression.
    /// </summary>
    public AlbaranesCompraDameListaOkAlbaran(
        string p_ggalbtip_cod,
        string p_ggalbtip_des,
        int p_n_albaran,
        int p_ggclipr_cod,
        string p_ggclipr_nom,
        int? p_gvagente_cod,
        string p_gvagente_nom,
        DateTime p_f_albaran,
        string p_ggestado_cod,
        string p_ggestado_des,
        string p_rsocial_cod,
        string p_rsocial_nom,
        string p_ggmenvio_cod,
        string p_ggmenvio_des,
        AlbaranPortPag p_portpag,
        string p_atte,
        string p_monedas_cod,
        string p_monedas_des,
        decimal p_importe_lineas,
        decimal p_importe_dto,
        decimal p_importe_impu,
        decimal p_importe_total,
        AlbaranHistorico p_hist_sn,
        string p_su_ref_albaran,
        string p_clasifPro1,
        string p_clasifPro2,
        string p_clasifPro3,
        string p_comentario,
        decimal p_importe_rec,
        string p_monedas_iso)
    {
        Ggalbtip_cod = p_ggalbtip_cod;
        Ggalbtip_des = p_ggalbtip_des;
        N_albaran = p_n_albaran;
        Ggclipr_cod = p_ggclipr_cod;
        Ggclipr_nom = p_ggclipr_nom;
        Gvagente_cod = p_gvagente_cod;
        Gvagente_nom = p_gvagente_nom;
        F_albaran = p_f_albaran;
        Ggestado_cod = p_ggestado_cod;
        Ggestado_des = p_ggestado_des;
        Rsocial_cod = p_rsocial_cod;
        Rsocial_nom = p_rsocial_nom;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        Portpag = p_portpag;
        Atte = p_atte;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Importe_lineas = p_importe_lineas;
        Importe_dto = p_importe_dto;
        Importe_impu = p_importe_impu;
        Importe_total = p_importe_total;
        Hist_sn = p_hist_sn;
        Su_ref_albaran = p_su_ref_albaran;
        ClasifPro1 = p_clasifPro1;
        ClasifPro2 = p_clasifPro2;
        ClasifPro3 = p_clasifPro3;
        Comentario = p_comentario;
        Importe_rec = p_importe_rec;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Mirrors the use-case AlbaranHistorico member for member. The EnumMember values S and N give
    /// the text form of each member.
    /// </summary>
    [DataContract(Name = "AlbaranesCompraDameListaOkAlbaranAlbaranHistorico")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum AlbaranHistorico
    {
        [EnumMember(Value = "S")]
        S,
        [EnumMember(Value = "N")]
        N
    }

    /// <summary>
    /// Returns null for a null input instead of throwing. Otherwise it copies every field and
    /// translates the two enums. Because the arguments for Portpag and Hist_sn must be
    /// non-nullable, the non-nullable helper overloads are the ones called. An unmapped value
    /// therefore throws ParametrosIncorrectosException, and no partial object is returned.
    /// </summary>
    public static AlbaranesCompraDameListaOkAlbaran AModeloDeRespuesta(
        IAlbaranesCompraDameLista.Albaran p_valor)
    {
        return p_valor is not null
            ? new AlbaranesCompraDameListaOkAlbaran(
                p_valor.Ggalbtip_cod,
                p_valor.Ggalbtip_des,
                p_valor.N_albaran,
                p_valor.Ggclipr_cod,
                p_valor.Ggclipr_nom,
                p_valor.Gvagente_cod,
                p_valor.Gvagente_nom,
                p_valor.F_albaran,
                p_valor.Ggestado_cod,
                p_valor.Ggestado_des,
                p_valor.Rsocial_cod,
                p_valor.Rsocial_nom,
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                AlbaranPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_valor.Atte,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_impu,
                p_valor.Importe_total,
                AlbaranHistoricoExtensiones.AModeloDeRespuesta(p_valor.Hist_sn),
                p_valor.Su_ref_albaran,
                p_valor.ClasifPro1,
                p_valor.ClasifPro2,
                p_valor.ClasifPro3,
                p_valor.Comentario,
                p_valor.Importe_rec,
                p_valor.Monedas_iso)
            : null;
    }

    /// <summary>
    /// Forwards to AModeloDeRespuesta unchanged, so it has the same null handling and the same
    /// exceptions.
    /// </summary>
    public static AlbaranesCompraDameListaOkAlbaran DeModeloDeCasoDeUso(
        IAlbaranesCompraDameLista.Albaran p_valor)
    {
        return AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The four members have upper-case text forms. Sin_determinar is written as SIN-DETERMINAR,
    /// with a hyphen that a C# identifier cannot contain.
    /// </summary>
    [DataContract(Name = "AlbaranesCompraDameListaOkAlbaranAlbaranPortPag")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum AlbaranPortPag
    {
        [EnumMember(Value = "PAGADOS")]
        Pagados,
        [EnumMember(Value = "DEBIDOS")]
        Debidos,
        [EnumMember(Value = "CARGADOS")]
        Cargados,
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar
    }

    /// <summary>
    /// These are plain static methods in a nested class, not extension methods, because the
    /// parameters have no this modifier. Callers name the class explicitly, as AModeloDeRespuesta
    /// does.
    /// </summary>
    public static class AlbaranHistoricoExtensiones
    {
        public static AlbaranHistorico AModeloDeRespuesta(
            IAlbaranesCompraDameLista.Albaran.AlbaranHistorico p_valor)
        {
            // Matches by member. The discard arm catches any value cast to the use-case enum that
            // is neither S nor N, for example (AlbaranHistorico)5, and rejects it with
            // ParametrosIncorrectosException.
            return p_valor switch
            {
                IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.S => AlbaranHistorico.S,
                IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.N => AlbaranHistorico.N,
                _ => throw new ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// Nullable form: null maps to null, S and N map as in the overload above, and any other
        /// value still throws. AModeloDeRespuesta does not call this overload.
        /// </summary>
        public static AlbaranHistorico? AModeloDeRespuesta(
            IAlbaranesCompraDameLista.Albaran.AlbaranHistorico? p_valor)
        {
            return p_valor switch
            {
                IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.S => AlbaranHistorico.S,
                IAlbaranesCompraDameLista.Albaran.AlbaranHistorico.N => AlbaranHistorico.N,
                null => null,
                _ => throw new ParametrosIncorrectosException()
            };
        }
    }

    /// <summary>
    /// Follows the same pattern as AlbaranHistoricoExtensiones, for the four AlbaranPortPag
    /// members.
    /// </summary>
    public static class AlbaranPortPagExtensiones
    {
        public static AlbaranPortPag AModeloDeRespuesta(IAlbaranesCompraDameLista.Albaran.AlbaranPortPag p_valor)
        {
            // If a member is added to the use-case enum without a matching arm here, the discard
            // arm makes that member throw at runtime.
            return p_valor switch
            {
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Pagados => AlbaranPortPag.Pagados,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Debidos => AlbaranPortPag.Debidos,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Cargados => AlbaranPortPag.Cargados,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Sin_determinar => AlbaranPortPag.Sin_determinar,
                _ => throw new ParametrosIncorrectosException()
            };
        }

        public static AlbaranPortPag? AModeloDeRespuesta(IAlbaranesCompraDameLista.Albaran.AlbaranPortPag? p_valor)
        {
            // Same mapping as the overload above, except that a null input returns null instead of
            // reaching the discard arm.
            return p_valor switch
            {
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Pagados => AlbaranPortPag.Pagados,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Debidos => AlbaranPortPag.Debidos,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Cargados => AlbaranPortPag.Cargados,
                IAlbaranesCompraDameLista.Albaran.AlbaranPortPag.Sin_determinar => AlbaranPortPag.Sin_determinar,
                null => null,
                _ => throw new ParametrosIncorrectosException()
            };
        }
    }
}

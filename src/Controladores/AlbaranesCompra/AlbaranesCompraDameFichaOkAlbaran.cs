/*
 * Builds the purchase delivery note record that the API returns, from the use-case model
 * `IAlbaranesCompraDameFicha.Albaran`. `AModeloDeRespuesta` copies every field into the
 * constructor in parameter order and passes the two enum fields through the nested extension
 * classes. Those classes map each member by name and throw `ParametrosIncorrectosException` for
 * any value they do not list. A null source gives a null result. After creation the object cannot
 * change, because every property is init-only. Serialization is steered by attributes:
 * `[Required]` marks mandatory members, `F_albaran` uses a custom date converter, and both enums
 * go out as their `EnumMember` strings.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// para aceptar el api
/// </summary>
[DataContract(Name = "AlbaranesCompraDameFichaOkAlbaran")]
public class AlbaranesCompraDameFichaOkAlbaran
{

    /// <summary>
    /// constructor
    /// </summary>
    public AlbaranesCompraDameFichaOkAlbaran(
        string p_ggalbtip_cod,
        string? p_ggalbtip_des,
        int p_n_albaran,
        int p_ggclipr_cod,
        string? p_ggclipr_nom,
        int? p_gvagente_cod,
        string? p_gvagente_nom,
        DateTime p_f_albaran,
        string p_ggestado_cod,
        string? p_ggestado_des,
        string p_rsocial_cod,
        string? p_rsocial_nom,
        string? p_monedas_cod,
        string? p_monedas_des,
        string? p_ggmenvio_cod,
        string? p_ggmenvio_des,
        AlbaranesCompraDameFichaOkAlbaran.AlbaranPortPag p_portpag,
        string? p_atte,
        decimal p_importe_lineas,
        decimal p_importe_dto,
        decimal p_importe_impu,
        decimal p_importe_total,
        AlbaranesCompraDameFichaOkAlbaran.AlbaranHistorico p_hist_sn,
        string? p_su_ref_albaran,
        string? p_clasifPro1,
        string? p_clasifPro2,
        string? p_clasifPro3,
        string? p_comentario,
        decimal p_importe_rec,
        string? p_monedas_iso
        )
    {
        // Each parameter is stored in the property of the same name, with no checks. Nullable
        // annotations are not enforced at run time, so a null passed for `Ggalbtip_cod` is kept.
        // With thirty positional parameters, many of them strings, two swapped arguments of the
        // same type still compile, so callers must keep this exact order.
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
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Ggmenvio_cod = p_ggmenvio_cod;
        Ggmenvio_des = p_ggmenvio_des;
        Portpag = p_portpag;
        Atte = p_atte;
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

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggalbtip_cod"/>
    [Required]
    public string Ggalbtip_cod
    {
        // Because the accessor is init-only, the value can be set only by the constructor or an
        // object initializer, so a built response stays unchanged while it is serialized.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggalbtip_des"/>
    public string? Ggalbtip_des
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.N_albaran"/>
    [Required]
    public int N_albaran
    {
        // `N_albaran` is a non-nullable int, so `[Required]` can never fail on it; a missing value
        // simply reads as 0.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggclipr_cod"/>
    [Required]
    public int Ggclipr_cod
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggclipr_nom"/>
    public string? Ggclipr_nom
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Gvagente_cod"/>
    public int? Gvagente_cod
    {
        // `Gvagente_cod` is nullable, unlike `Ggclipr_cod`, so a note with no agent keeps null
        // here instead of 0.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Gvagente_nom"/>
    public string? Gvagente_nom
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.F_albaran"/>
    [Required]
    [JsonConverter(typeof(Jsons.Conversores.ConversorDate))]
    public DateTime F_albaran
    {
        // How this date is read and written as JSON is decided by the custom converter named in
        // the attribute, not by the default DateTime handling of System.Text.Json.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggestado_cod"/>
    [Required]
    public string Ggestado_cod
    {
        // Like the other `[Required]` strings, this one is flagged for validation, but the
        // constructor itself accepts any value, including null.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggestado_des"/>
    public string? Ggestado_des
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Rsocial_cod"/>
    [Required]
    public string Rsocial_cod
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Rsocial_nom"/>
    public string? Rsocial_nom
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Monedas_cod"/>
    public string? Monedas_cod
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Monedas_des"/>
    public string? Monedas_des
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggmenvio_cod"/>
    public string? Ggmenvio_cod
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Ggmenvio_des"/>
    public string? Ggmenvio_des
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Portpag"/>
    public AlbaranPortPag Portpag
    {
        // This property holds the response-side enum, which is a separate type from the use-case
        // enum of the same name; the nested `AlbaranPortPagExtensions` class translates between
        // the two.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Atte"/>
    public string? Atte
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Importe_lineas"/>
    public decimal Importe_lineas
    {
        // The amounts are stored as given, and nothing here recomputes `Importe_total` from the
        // line, discount, tax or surcharge amounts.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Importe_dto"/>
    public decimal Importe_dto
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Importe_impu"/>
    public decimal Importe_impu
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Importe_total"/>
    public decimal Importe_total
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Hist_sn"/>
    public AlbaranHistorico Hist_sn
    {
        // The historic flag is kept as a two-member enum, S or N, rather than a bool, so it
        // travels as the letter.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Su_ref_albaran"/>
    public string? Su_ref_albaran
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.ClasifPro1"/>
    public string? ClasifPro1
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.ClasifPro2"/>
    public string? ClasifPro2
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.ClasifPro3"/>
    public string? ClasifPro3
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Comentario"/>
    public string? Comentario
    {
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Importe_rec"/>
    public decimal Importe_rec
    {
        // `Importe_rec` is a plain decimal, like the other amounts, and is copied without rounding
        // or a sign check.
        get;
        init;
    }

    /// <inheritdoc cref="IAlbaranesCompraDameFicha.Albaran.Monedas_iso"/>
    public string? Monedas_iso
    {
        get;
        init;
    }

    /// <summary>
    /// enum
    /// </summary>
    [DataContract(Name = "AlbaranesCompraDameFichaOkAlbaranAlbaranPortPag")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum AlbaranPortPag
    {

        /// <summary>
        /// PAGADOS
        /// </summary>
        [EnumMember(Value = "PAGADOS")]
        Pagados,

        /// <summary>
        /// DEBIDOS
        /// </summary>
        [EnumMember(Value = "DEBIDOS")]
        Debidos,

        /// <summary>
        /// CARGADOS
        /// </summary>
        [EnumMember(Value = "CARGADOS")]
        Cargados,

        /// <summary>
        /// SIN-DETERMINAR
        /// </summary>
        [EnumMember(Value = "SIN-DETERMINAR")]
        Sin_determinar
    }

    /// <summary>
    /// enum
    /// </summary>
    [DataContract(Name = "AlbaranesCompraDameFichaOkAlbaranAlbaranHistorico")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum AlbaranHistorico
    {

        /// <summary>
        /// S
        /// </summary>
        [EnumMember(Value = "S")]
        S,

        /// <summary>
        /// N
        /// </summary>
        [EnumMember(Value = "N")]
        N
    }

    /// <summary>
    /// función
    /// </summary>
    public static AlbaranesCompraDameFichaOkAlbaran? AModeloDeRespuesta(
        IAlbaranesCompraDameFicha.Albaran? p_valor)
    {

        // A null source returns null instead of throwing, so an absent use-case result maps
        // directly to an absent response.
        if (p_valor != null)
        {
            // The arguments follow the constructor order exactly. Only `Portpag` and `Hist_sn` are
            // converted, and if either holds an undefined value, the enum mapping throws before
            // any object is built.
            return new(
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
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Ggmenvio_cod,
                p_valor.Ggmenvio_des,
                AlbaranPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag),
                p_valor.Atte,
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
                p_valor.Monedas_iso
            );
        }
        else
        {
            // Returning null here, instead of an empty object, keeps the nullable return type
            // meaningful for callers.
            return null;
        }
    }

    /// <summary>
    /// extensor
    /// </summary>
    public static AlbaranesCompraDameFichaOkAlbaran? DeModeloDeCasoDeUso(
        IAlbaranesCompraDameFicha.Albaran? p_valor
    ) => AModeloDeRespuesta(p_valor);

    /// <summary>
    /// extensiones
    /// </summary>
    public static class AlbaranPortPagExtensiones
    {

        /// <summary>
        /// extensor
        /// </summary>
        public static AlbaranPortPag AModeloDeRespuesta(
            IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag p_valor
        )
        {
            // The switch maps each use-case member to the response member with the same name.
            // Because the match is by name and not by number, reordering either enum does not
            // change the result.
            return p_valor
                switch
            {
                // For example, use-case `Pagados` becomes response `Pagados`, which its
                // `EnumMember` attribute labels "PAGADOS". A value cast from an undefined integer,
                // such as 9, falls to the discard arm and throws `ParametrosIncorrectosException`.
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Pagados => AlbaranPortPag.Pagados,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Debidos => AlbaranPortPag.Debidos,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Cargados => AlbaranPortPag.Cargados,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Sin_determinar => AlbaranPortPag
                    .Sin_determinar,
                _
                    => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// extensor
        /// </summary>
        public static AlbaranPortPag? AModeloDeRespuesta(
            IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag? p_valor
        )
        {
            // This overload accepts a nullable enum and behaves like the overload above, except
            // for the extra null arm.
            return p_valor
                switch
            {
                // Null maps to null here; only a non-null value outside the four listed members
                // throws.
                null => null,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Pagados => AlbaranPortPag.Pagados,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Debidos => AlbaranPortPag.Debidos,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Cargados => AlbaranPortPag
                    .Cargados,
                IAlbaranesCompraDameFicha.Albaran.AlbaranPortPag.Sin_determinar => AlbaranPortPag
                    .Sin_determinar,
                _
                    => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }
    }

    /// <summary>
    /// extensiones
    /// </summary>
    public static class AlbaranHistoricoExtensiones
    {

        /// <summary>
        /// extensor
        /// </summary>
        public static AlbaranHistorico AModeloDeRespuesta(
            IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico p_valor
        )
        {
            // The historic flag is mapped the same way: S to S, N to N, and anything else throws
            // `ParametrosIncorrectosException`.
            return p_valor
                switch
            {
                // Each arm names a use-case member explicitly, so adding a member to the use-case
                // enum without adding an arm here makes that member throw instead of being passed
                // through.
                IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.S => AlbaranHistorico.S,
                IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.N => AlbaranHistorico.N,
                _
                    => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// extensor
        /// </summary>
        public static AlbaranHistorico? AModeloDeRespuesta(
            IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico? p_valor
        )
        {
            // This nullable overload lets an absent flag map to null, while undefined non-null
            // values still throw.
            return p_valor
                switch
            {
                // Null is matched first and returns null, so it never reaches the discard arm that
                // throws.
                null => null,
                IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.S => AlbaranHistorico.S,
                IAlbaranesCompraDameFicha.Albaran.AlbaranHistorico.N => AlbaranHistorico.N,
                _
                    => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }
    }
}

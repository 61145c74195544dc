/*
 * Builds the response object for a single offer revision as returned by the use case that fetches
 * its record. The use-case Revision of IRevisionesOfertaVentaDameFicha is turned into an
 * immutable, serializable copy. Entry goes through DeModeloDeCasoDeUso or AModeloDeRespuesta,
 * which hands every field to the constructor in order. The payment-terms enum alone is translated,
 * by OfertaPortPagExtensiones. The model has the same shape as the one built for revision
 * creation, but its types are separate and bound to a different use-case interface, so changes
 * must be made in both.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// Its own contract name keeps it from clashing with the identically shaped creation model when
    /// both are described or serialized.
    /// </summary>
    [DataContract(Name = "RevisionesOfertaVentaDameFichaOkRevision")]
    public class RevisionesOfertaVentaDameFichaOkRevision
    {
        #region Tipos publicos
        /// <summary>
        /// Nested enum with its own contract name. Its four members correspond one to one with
        /// IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.
        /// </summary>
        [DataContract(Name = "RevisionesOfertaVentaDameFichaOkRevisionOfertaPortPag")]
        [JsonConverter(typeof(JsonStringEnumMemberConverter))]
        public enum OfertaPortPag
        {
            [EnumMember(Value = "PAGADOS")]
            Pagados,

            [EnumMember(Value = "DEBIDOS")]
            Debidos,

            [EnumMember(Value = "CARGADOS")]
            Cargados,

            /// <summary>
            /// The JSON value is the hyphenated string, not the identifier with its underscore.
            /// </summary>
            [EnumMember(Value = "SIN-DETERMINAR")]
            Sin_determinar,
        }

        /// <summary>
        /// Member-by-member mapping rather than a cast, so mismatched underlying numbers between
        /// the two enums cannot produce the wrong value.
        /// </summary>
        public static class OfertaPortPagExtensiones
        {
            /// <summary>
            /// The four known members map to their namesakes. Anything else reaches default and
            /// throws ParametrosIncorrectosException, so an unmapped member added on the use-case
            /// side fails at conversion time.
            /// </summary>
            public static OfertaPortPag AModeloDeRespuesta(IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag p_valor)
            {
                switch (p_valor)
                {
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Pagados:
                        return OfertaPortPag.Pagados;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Debidos:
                        return OfertaPortPag.Debidos;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Cargados:
                        return OfertaPortPag.Cargados;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Sin_determinar:
                        return OfertaPortPag.Sin_determinar;
                    default:
                        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                }
            }

            /// <summary>
            /// Null passes straight through as null. A non-null value takes the same switch and the
            /// same exception as the overload above.
            /// </summary>
            public static OfertaPortPag? AModeloDeRespuesta(IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag? p_valor)
            {
                if (p_valor == null)
                    return null;

                switch (p_valor.Value)
                {
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Pagados:
                        return OfertaPortPag.Pagados;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Debidos:
                        return OfertaPortPag.Debidos;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Cargados:
                        return OfertaPortPag.Cargados;
                    case IRevisionesOfertaVentaDameFicha.Revision.OfertaPortPag.Sin_determinar:
                        return OfertaPortPag.Sin_determinar;
                    default:
                        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                }
            }
        }
        #endregion
        #region Construcción
        /// <summary>
        /// Plain assignment of each argument with no checks, so [Required] on the properties is not
        /// enforced when an instance is built here.
        /// </summary>
        public RevisionesOfertaVentaDameFichaOkRevision(
            string p_ggofetip_cod,
            string p_ggofetip_des,
            int p_n_ofe,
            int p_n_revision,
            int p_ggclipr_cod,
            string p_ggclipr_nom,
            int? p_gvagente_cod,
            string p_gvagente_nom,
            DateTime p_f_ofe,
            string p_ggestado_cod,
            string p_ggestado_des,
            string p_rsocial_cod,
            string p_rsocial_nom,
            string p_monedas_cod,
            string p_monedas_des,
            decimal p_importe_lineas,
            decimal p_importe_dto,
            decimal p_importe_total,
            string p_hist_sn,
            string p_su_ref_ofe,
            string p_clasifCli1,
            string p_clasifCli2,
            string p_clasifCli3,
            string p_comentario,
            decimal p_importe_rec,
            decimal p_importe_impu,
            string p_monedas_iso,
            OfertaPortPag p_portpag)
        {
            this.Ggofetip_cod = p_ggofetip_cod;
            this.Ggofetip_des = p_ggofetip_des;
            this.N_ofe = p_n_ofe;
            this.N_revision = p_n_revision;
            this.Ggclipr_cod = p_ggclipr_cod;
            this.Ggclipr_nom = p_ggclipr_nom;
            this.Gvagente_cod = p_gvagente_cod;
            this.Gvagente_nom = p_gvagente_nom;
            this.F_ofe = p_f_ofe;
            this.Ggestado_cod = p_ggestado_cod;
            this.Ggestado_des = p_ggestado_des;
            this.Rsocial_cod = p_rsocial_cod;
            this.Rsocial_nom = p_rsocial_nom;
            this.Monedas_cod = p_monedas_cod;
            this.Monedas_des = p_monedas_des;
            this.Importe_lineas = p_importe_lineas;
            this.Importe_dto = p_importe_dto;
            this.Importe_total = p_importe_total;
            this.Hist_sn = p_hist_sn;
            this.Su_ref_ofe = p_su_ref_ofe;
            this.ClasifCli1 = p_clasifCli1;
            this.ClasifCli2 = p_clasifCli2;
            this.ClasifCli3 = p_clasifCli3;
            this.Comentario = p_comentario;
            this.Importe_rec = p_importe_rec;
            this.Importe_impu = p_importe_impu;
            this.Monedas_iso = p_monedas_iso;
            this.Portpag = p_portpag;
        }
        #endregion
        #region Propiedades públicas
    /// <summary>
    /// Marked mandatory for validation and schema generation, in contrast to the string?
    /// descriptions.
    /// </summary>
    [Required]
    public string Ggofetip_cod { get; init; }

    public string? Ggofetip_des { get; init; }

    [Required]
    public int N_ofe { get; init; }

    [Required]
    public int N_revision { get; init; }

    [Required]
    public int Ggclipr_cod { get; init; }

    public string? Ggclipr_nom { get; init; }

    /// <summary>
    /// The only optional numeric code in the model.
    /// </summary>
    public int? Gvagente_cod { get; init; }

    public string? Gvagente_nom { get; init; }

    /// <summary>
    /// ConversorDate controls how this date is written. F_ofe is the only property here with a
    /// custom converter.
    /// </summary>
    [Required]
    [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
    public DateTime F_ofe { get; init; }

    [Required]
    public string Ggestado_cod { get; init; }

    public string? Ggestado_des { get; init; }

    [Required]
    public string Rsocial_cod { get; init; }

    public string? Rsocial_nom { get; init; }

    public string? Monedas_cod { get; init; }

    public string? Monedas_des { get; init; }

    /// <summary>
    /// Amounts are carried through as given. Importe_total is not derived here from the line,
    /// discount, surcharge or tax amounts.
    /// </summary>
    public decimal Importe_lineas { get; init; }

    public decimal Importe_dto { get; init; }

    public decimal Importe_total { get; init; }

    /// <summary>
    /// Non-nullable yet without [Required], unlike the code fields.
    /// </summary>
    public string Hist_sn { get; init; }

    public string? Su_ref_ofe { get; init; }

    public string? ClasifCli1 { get; init; }

    public string? ClasifCli2 { get; init; }

    public string? ClasifCli3 { get; init; }

    public string? Comentario { get; init; }

    public decimal Importe_rec { get; init; }

    public decimal Importe_impu { get; init; }

    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Always one of the four members, because conversion throws for anything else.
    /// </summary>
    public OfertaPortPag Portpag { get; init; }
        #endregion

        #region Operadores
        /// <summary>
        /// Returns null for a null revision. For any other input it copies every field and converts
        /// only Portpag.
        /// </summary>
        public static RevisionesOfertaVentaDameFichaOkRevision AModeloDeRespuesta(IRevisionesOfertaVentaDameFicha.Revision p_valor)
        {
            if (p_valor == null)
                return null;
            // Positional call with many consecutive string parameters, so the compiler cannot
            // catch two exchanged values. Keep the argument order identical to the constructor's.
            return new RevisionesOfertaVentaDameFichaOkRevision(
                p_valor.Ggofetip_cod,
                p_valor.Ggofetip_des,
                p_valor.N_ofe,
                p_valor.N_revision,
                p_valor.Ggclipr_cod,
                p_valor.Ggclipr_nom,
                p_valor.Gvagente_cod,
                p_valor.Gvagente_nom,
                p_valor.F_ofe,
                p_valor.Ggestado_cod,
                p_valor.Ggestado_des,
                p_valor.Rsocial_cod,
                p_valor.Rsocial_nom,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Importe_lineas,
                p_valor.Importe_dto,
                p_valor.Importe_total,
                p_valor.Hist_sn,
                p_valor.Su_ref_ofe,
                p_valor.ClasifCli1,
                p_valor.ClasifCli2,
                p_valor.ClasifCli3,
                p_valor.Comentario,
                p_valor.Importe_rec,
                p_valor.Importe_impu,
                p_valor.Monedas_iso,
                OfertaPortPagExtensiones.AModeloDeRespuesta(p_valor.Portpag));
        }

        /// <summary>
        /// Same result as AModeloDeRespuesta, null included, under the name used for the
        /// use-case-to-response direction.
        /// </summary>
        public static RevisionesOfertaVentaDameFichaOkRevision DeModeloDeCasoDeUso(IRevisionesOfertaVentaDameFicha.Revision p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}

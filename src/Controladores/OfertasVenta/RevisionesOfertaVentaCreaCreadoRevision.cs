/*
 * Builds the response object for an offer revision produced by the revision-creation use case,
 * copying the use-case Revision into an immutable model that can be serialized.
 * DeModeloDeCasoDeUso delegates to AModeloDeRespuesta, which passes each field positionally to the
 * constructor. The payment-terms enum is translated through OfertaPortPagExtensiones, and any
 * value outside the four known members raises ParametrosIncorrectosException. The offer date is
 * written through ConversorDate, and the enum is written as the strings named by its EnumMember
 * attributes.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// The explicit contract name keeps this model apart from the structurally identical revision
    /// model of the ficha endpoint, which declares its own name.
    /// </summary>
    [DataContract(Name = "RevisionesOfertaVentaCreaCreadoRevision")]
    public class RevisionesOfertaVentaCreaCreadoRevision
    {
        #region Tipos publicos
        /// <summary>
        /// Mirrors the use-case OfertaPortPag member for member. A member added here or in the
        /// use-case enum needs a matching case in both converter overloads below, or the default
        /// branch throws.
        /// </summary>
        [DataContract(Name = "RevisionesOfertaVentaCreaCreadoRevisionOfertaPortPag")]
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
            /// The wire string uses a hyphen while the identifier uses an underscore. Clients see
            /// "SIN-DETERMINAR", so renaming the C# member leaves the JSON unchanged.
            /// </summary>
            [EnumMember(Value = "SIN-DETERMINAR")]
            Sin_determinar,
        }

        /// <summary>
        /// Translation goes case by case on member names rather than by a numeric cast, so the two
        /// enums stay correctly paired even if their underlying numbers differ.
        /// </summary>
        public static class OfertaPortPagExtensiones
        {
            /// <summary>
            /// Any value without a case, for example an integer cast into the use-case enum, falls
            /// to default and throws ParametrosIncorrectosException instead of producing an
            /// undefined response value.
            /// </summary>
            public static OfertaPortPag AModeloDeRespuesta(IRevisionesOfertaVentaCrea.Revision.OfertaPortPag p_valor)
            {
                switch (p_valor)
                {
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Pagados:
                        return OfertaPortPag.Pagados;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Debidos:
                        return OfertaPortPag.Debidos;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Cargados:
                        return OfertaPortPag.Cargados;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Sin_determinar:
                        return OfertaPortPag.Sin_determinar;
                    default:
                        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                }
            }

            /// <summary>
            /// Nullable variant: null is returned as null without reaching the switch. Every other
            /// value follows the same mapping and the same exception as the non-nullable overload.
            /// </summary>
            public static OfertaPortPag? AModeloDeRespuesta(IRevisionesOfertaVentaCrea.Revision.OfertaPortPag? p_valor)
            {
                if (p_valor == null)
                    return null;

                switch (p_valor.Value)
                {
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Pagados:
                        return OfertaPortPag.Pagados;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Debidos:
                        return OfertaPortPag.Debidos;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Cargados:
                        return OfertaPortPag.Cargados;
                    case IRevisionesOfertaVentaCrea.Revision.OfertaPortPag.Sin_determinar:
                        return OfertaPortPag.Sin_determinar;
                    default:
                        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
                }
            }
        }
        #endregion
        #region Construcción
        /// <summary>
        /// The constructor stores every argument unchanged and checks nothing. The [Required]
        /// attributes on the properties are metadata only, so a null string passed here is kept as
        /// null.
        /// </summary>
        public RevisionesOfertaVentaCreaCreadoRevision(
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
    /// [Required] marks the code as mandatory for validation and schema purposes. The nullable
    /// descriptions that follow can be absent.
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
    /// This is the only nullable numeric field, so a revision may come without this code while its
    /// name is still carried separately.
    /// </summary>
    public int? Gvagente_cod { get; init; }

    public string? Gvagente_nom { get; init; }

    /// <summary>
    /// ConversorDate replaces the default DateTime JSON format for this field only. The nullable
    /// fields in this model have no custom converter.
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
    /// The amounts are copied as received. Importe_total is not recomputed from Importe_lineas,
    /// Importe_dto, Importe_rec or Importe_impu, so any consistency between them depends on the use
    /// case.
    /// </summary>
    public decimal Importe_lineas { get; init; }

    public decimal Importe_dto { get; init; }

    public decimal Importe_total { get; init; }

    /// <summary>
    /// Declared non-nullable but without [Required], unlike the codes above.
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
    /// Non-nullable, so a missing use-case value cannot reach this property; it always holds one of
    /// the four members.
    /// </summary>
    public OfertaPortPag Portpag { get; init; }
        #endregion

        #region Operadores
        /// <summary>
        /// A null use-case revision yields null rather than an exception. Otherwise every field is
        /// copied, and only Portpag is converted.
        /// </summary>
        public static RevisionesOfertaVentaCreaCreadoRevision AModeloDeRespuesta(IRevisionesOfertaVentaCrea.Revision p_valor)
        {
            if (p_valor == null)
                return null;
            // Arguments are positional and many share the type string, so two swapped lines would
            // still compile and silently exchange values. The order must follow the constructor's
            // parameter list exactly.
            return new RevisionesOfertaVentaCreaCreadoRevision(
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
        /// Alias named for the use-case-to-response direction. It returns exactly what
        /// AModeloDeRespuesta returns, including null for null input.
        /// </summary>
        public static RevisionesOfertaVentaCreaCreadoRevision DeModeloDeCasoDeUso(IRevisionesOfertaVentaCrea.Revision p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}

/*
 * Builds the response shape for one offer-chapter line of the DameFicha use case by copying every
 * field from ILineasCapituloOfertaVentaDameFicha.Linea. AModeloDeRespuesta returns null for a null
 * input. Otherwise it hands each source value unchanged to the constructor, and only
 * Disponibilidad goes through the nested DisponibilidadArticuloExtensiones converter. That
 * converter translates the use-case enum into this class's own DisponibilidadArticulo by member
 * name and throws ParametrosIncorrectosException for anything other than D, L or N.
 * DeModeloDeCasoDeUso returns the same result.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;


/// <summary>
/// Info de respuesta del modelo de línea de oferta que devuelve este controlador
/// </summary>
[DataContract(Name = "LineasCapituloOfertaVentaDameFichaOkLinea")]
public class LineasCapituloOfertaVentaDameFichaOkLinea
{
    public int Capitulo { get; init; }

    /// <summary>
    /// [Required] is satisfied by every int, including 0, since a non-nullable value type cannot be
    /// null; N_lin always appears in the output.
    /// </summary>
    [Required]
    public int N_lin { get; init; }

    public string? Gaart_cod { get; init; }

    public string? Gaart_des { get; init; }

    public string? Descrip { get; init; }

    public string? Gaalmnom_cod { get; init; }

    public string? Gaalmnom_des { get; init; }

    /// <summary>
    /// C_uni1, Pr_precio and Importe are non-nullable and always hold a number; C_serv1 and
    /// Pj_dtomed may be null when the source lacks a value.
    /// </summary>
    public decimal C_uni1 { get; init; }

    public decimal? C_serv1 { get; init; }

    public string? Gaunitip_uni1 { get; init; }

    public string? Gaunitip_uni1_des { get; init; }

    public decimal Pr_precio { get; init; }

    public decimal? Pj_dtomed { get; init; }

    public string? Motivo { get; init; }

    public decimal Importe { get; init; }

    /// <summary>
    /// Goes through ConversorDate instead of default DateTime serialization, as F_disponible does.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; init; }

    public string? Hist_sn { get; init; }

    /// <summary>
    /// The contract name separates this nested enum from the same-named DisponibilidadArticulo
    /// enums in the Crea and Lista line models; the converter emits member strings rather than
    /// numbers.
    /// </summary>
    [DataContract(Name = "LineasCapituloOfertaVentaDameFichaOkLineaDisponibilidadArticulo")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum DisponibilidadArticulo
    {
        /// <summary>
        /// This EnumMember value is the text written to JSON for the member.
        /// </summary>
        [EnumMember(Value = "D")]
        D,

        [EnumMember(Value = "L")]
        L,

        [EnumMember(Value = "N")]
        N,
    }

    public DisponibilidadArticulo? Disponibilidad { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_disponible { get; init; }

    public string? Monedas_cod { get; init; }

    public string? Monedas_des { get; init; }

    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Copies each argument into its property as given, without checks or conversion; null
    /// arguments remain null.
    /// </summary>
    public LineasCapituloOfertaVentaDameFichaOkLinea(int p_capitulo, int p_n_lin, string? p_gaart_cod, string? p_gaart_des, string? p_descrip, string? p_gaalmnom_cod, string? p_gaalmnom_des, decimal p_c_uni1, decimal? p_c_serv1, string? p_gaunitip_uni1, string? p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, string? p_motivo, decimal p_importe, DateTime? p_f_entrprev, string? p_hist_sn, DisponibilidadArticulo? p_disponibilidad, DateTime? p_f_disponible, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
    {
        Capitulo = p_capitulo;
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        Gaalmnom_des = p_gaalmnom_des;
        C_uni1 = p_c_uni1;
        C_serv1 = p_c_serv1;
        Gaunitip_uni1 = p_gaunitip_uni1;
        Gaunitip_uni1_des = p_gaunitip_uni1_des;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Motivo = p_motivo;
        Importe = p_importe;
        F_entrprev = p_f_entrprev;
        Hist_sn = p_hist_sn;
        Disponibilidad = p_disponibilidad;
        F_disponible = p_f_disponible;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// The Disponibilidad conversion runs while the arguments are evaluated, before construction,
    /// so when it throws, no response object exists.
    /// </summary>
    public static LineasCapituloOfertaVentaDameFichaOkLinea? AModeloDeRespuesta(ILineasCapituloOfertaVentaDameFicha.Linea? p_valor)
    {
        // A null use-case line yields a null response line instead of an exception.
        if (p_valor is not null)
            return new LineasCapituloOfertaVentaDameFichaOkLinea(
                p_capitulo: p_valor.Capitulo,
                p_n_lin: p_valor.N_lin,
                p_gaart_cod: p_valor.Gaart_cod,
                p_gaart_des: p_valor.Gaart_des,
                p_descrip: p_valor.Descrip,
                p_gaalmnom_cod: p_valor.Gaalmnom_cod,
                p_gaalmnom_des: p_valor.Gaalmnom_des,
                p_c_uni1: p_valor.C_uni1,
                p_c_serv1: p_valor.C_serv1,
                p_gaunitip_uni1: p_valor.Gaunitip_uni1,
                p_gaunitip_uni1_des: p_valor.Gaunitip_uni1_des,
                p_pr_precio: p_valor.Pr_precio,
                p_pj_dtomed: p_valor.Pj_dtomed,
                p_motivo: p_valor.Motivo,
                p_importe: p_valor.Importe,
                p_f_entrprev: p_valor.F_entrprev,
                p_hist_sn: p_valor.Hist_sn,
                p_disponibilidad: DisponibilidadArticuloExtensiones.AModeloDeRespuesta(p_valor.Disponibilidad),
                p_f_disponible: p_valor.F_disponible,
                p_monedas_cod: p_valor.Monedas_cod,
                p_monedas_des: p_valor.Monedas_des,
                p_monedas_iso: p_valor.Monedas_iso
            );
        else
            return null;
    }

    /// <summary>
    /// Delegates to AModeloDeRespuesta: null input gives null, and an unknown Disponibilidad throws
    /// the same exception.
    /// </summary>
    public static LineasCapituloOfertaVentaDameFichaOkLinea? DeModeloDeCasoDeUso(ILineasCapituloOfertaVentaDameFicha.Linea? p_valor)
    {
        return AModeloDeRespuesta(p_valor);
    }


    /// <summary>
    /// Contiene métodos extensores de conversión para el enum DisponibilidadArticulo
    /// </summary>
    public static class DisponibilidadArticuloExtensiones
    {
        /// <summary>
        /// Matches on member names, not numeric values, so differing member order between the two
        /// enums does no harm; for example, use-case N always becomes response N.
        /// </summary>
        public static DisponibilidadArticulo AModeloDeRespuesta(ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo p_valor)
        {
            switch (p_valor)
            {
                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.D:
                    return DisponibilidadArticulo.D;

                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.L:
                    return DisponibilidadArticulo.L;

                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.N:
                    return DisponibilidadArticulo.N;

                // Hit by a value that matches no member, such as an integer cast to the enum, or
                // by a new use-case member with no case added here.
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// This overload takes a nullable enum and checks for null before applying the same name
        /// mapping.
        /// </summary>
        public static DisponibilidadArticulo? AModeloDeRespuesta(ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo? p_valor)
        {
            // Null returns null, so a missing value never reaches the throwing default branch.
            if (p_valor is null)
                return null;

            switch (p_valor)
            {
                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.D:
                    return DisponibilidadArticulo.D;

                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.L:
                    return DisponibilidadArticulo.L;

                case ILineasCapituloOfertaVentaDameFicha.Linea.DisponibilidadArticulo.N:
                    return DisponibilidadArticulo.N;

                default:
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}

/*
 * Builds the response for one chapter line returned by the ILineasCapituloOfertaVentaActualiza use
 * case. AModeloDeRespuesta copies the use case Linea into the init-only
 * LineasCapituloOfertaVentaActualizaOkLinea. On the way, it converts the availability value
 * through the nested DisponibilidadArticuloExtensiones into the nested DisponibilidadArticulo
 * enum. That enum is written to JSON as the strings D, L and N, and both dates are serialized
 * through ConversorDate. A null line gives null, and an undefined availability value throws
 * ParametrosIncorrectosException.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = "LineasCapituloOfertaVentaActualizaOkLinea")]
public class LineasCapituloOfertaVentaActualizaOkLinea
{
    /// <summary>
    /// Stores every argument unchanged; AModeloDeRespuesta supplies them in this same order, so
    /// adding a field means changing both places in step.
    /// </summary>
    public LineasCapituloOfertaVentaActualizaOkLinea(
        int p_capitulo,
        int p_n_lin,
        string p_gaart_cod,
        string? p_gaart_des,
        string p_descrip,
        string? p_gaalmnom_cod,
        string? p_gaalmnom_des,
        decimal p_c_uni1,
        decimal? p_c_serv1,
        string p_gaunitip_uni1,
        string? p_gaunitip_uni1_des,
        decimal p_pr_precio,
        decimal? p_pj_dtomed,
        decimal p_importe,
        string? p_motivo,
        DateTime? p_f_entrprev,
        string p_hist_sn,
        DisponibilidadArticulo? p_disponibilidad,
        DateTime? p_f_disponible,
        string p_monedas_cod,
        string? p_monedas_des,
        string? p_monedas_iso
    )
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
        Importe = p_importe;
        Motivo = p_motivo;
        F_entrprev = p_f_entrprev;
        Hist_sn = p_hist_sn;
        Disponibilidad = p_disponibilidad;
        F_disponible = p_f_disponible;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    public int Capitulo { get; init; }

    [Required]
    public int N_lin { get; init; }

    public string Gaart_cod { get; init; }

    public string? Gaart_des { get; init; }

    public string Descrip { get; init; }

    public string? Gaalmnom_cod { get; init; }

    public string? Gaalmnom_des { get; init; }

    /// <summary>
    /// C_uni1, Pr_precio and Importe are non-nullable decimals and always carry a value, while
    /// C_serv1 and Pj_dtomed are nullable and can be null.
    /// </summary>
    public decimal C_uni1 { get; init; }

    public decimal? C_serv1 { get; init; }

    public string Gaunitip_uni1 { get; init; }

    public string? Gaunitip_uni1_des { get; init; }

    public decimal Pr_precio { get; init; }

    public decimal? Pj_dtomed { get; init; }

    public decimal Importe { get; init; }

    public string? Motivo { get; init; }

    /// <summary>
    /// Date fields use ConversorDate for JSON instead of the default DateTime format.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; init; }

    public string Hist_sn { get; init; }

    /// <summary>
    /// Nullable, so a line without availability maps to null here instead of going through the
    /// throwing switch arms.
    /// </summary>
    public DisponibilidadArticulo? Disponibilidad { get; init; }

    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_disponible { get; init; }

    public string Monedas_cod { get; init; }

    public string? Monedas_des { get; init; }

    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Null in gives null out. Otherwise the fields are copied positionally, and Disponibilidad is
    /// the one field converted on the way. An unknown availability value makes the whole mapping
    /// throw rather than return a partial line.
    /// </summary>
    public static LineasCapituloOfertaVentaActualizaOkLinea? AModeloDeRespuesta(
        ILineasCapituloOfertaVentaActualiza.Linea? p_valor
    )
    {
        if (p_valor is not null)
        {
            return new LineasCapituloOfertaVentaActualizaOkLinea(
                p_valor.Capitulo,
                p_valor.N_lin,
                p_valor.Gaart_cod,
                p_valor.Gaart_des,
                p_valor.Descrip,
                p_valor.Gaalmnom_cod,
                p_valor.Gaalmnom_des,
                p_valor.C_uni1,
                p_valor.C_serv1,
                p_valor.Gaunitip_uni1,
                p_valor.Gaunitip_uni1_des,
                p_valor.Pr_precio,
                p_valor.Pj_dtomed,
                p_valor.Importe,
                p_valor.Motivo,
                p_valor.F_entrprev,
                p_valor.Hist_sn,
                DisponibilidadArticuloExtensiones.AModeloDeRespuesta(p_valor.Disponibilidad),
                p_valor.F_disponible,
                p_valor.Monedas_cod,
                p_valor.Monedas_des,
                p_valor.Monedas_iso
            );
        }

        return null;
    }

    public static LineasCapituloOfertaVentaActualizaOkLinea? DeModeloDeCasoDeUso(
        ILineasCapituloOfertaVentaActualiza.Linea? p_valor
    ) => AModeloDeRespuesta(p_valor);

    /// <summary>
    /// Maps the use case availability enum onto the response enum member by member: D to D, L to L,
    /// N to N.
    /// </summary>
    public static class DisponibilidadArticuloExtensiones
    {
        /// <summary>
        /// A value outside D, L and N, for example one produced by an integer cast, hits the
        /// discard arm and throws ParametrosIncorrectosException.
        /// </summary>
        public static DisponibilidadArticulo AModeloDeRespuesta(
            ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo p_valor
        )
        {
            return p_valor switch
            {
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.D
                    => DisponibilidadArticulo.D,
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.L
                    => DisponibilidadArticulo.L,
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.N
                    => DisponibilidadArticulo.N,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
            };
        }

        /// <summary>
        /// Nullable overload: no value returns null; otherwise it uses the same three-way mapping
        /// and the same exception.
        /// </summary>
        public static DisponibilidadArticulo? AModeloDeRespuesta(
            ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo? p_valor
        )
        {
            if (!p_valor.HasValue)
            {
                return null;
            }

            return p_valor.Value switch
            {
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.D
                    => DisponibilidadArticulo.D,
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.L
                    => DisponibilidadArticulo.L,
                ILineasCapituloOfertaVentaActualiza.Linea.DisponibilidadArticulo.N
                    => DisponibilidadArticulo.N,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException(),
            };
        }
    }

    /// <summary>
    /// The DataContract name gives this nested enum a distinct contract name.
    /// JsonStringEnumMemberConverter writes the EnumMember values, so JSON carries "D", "L" or "N"
    /// rather than 0, 1 or 2.
    /// </summary>
    [DataContract(Name = "LineasCapituloOfertaVentaActualizaOkLineaDisponibilidadArticulo")]
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    public enum DisponibilidadArticulo
    {
        [EnumMember(Value = "D")]
        D,

        [EnumMember(Value = "L")]
        L,

        [EnumMember(Value = "N")]
        N
    }
}

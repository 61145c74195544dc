using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using ModeloDeCasoDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosCompra.ILineasPedidoCompraDameFicha.Linea;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosCompra;

/// <summary>
/// Modelo de respuesta: LineasPedidoCompraDameFichaOkLinea.
/// </summary>
[DataContract(Name = "LineasPedidoCompraDameFichaOkLinea")]
public class LineasPedidoCompraDameFichaOkLinea
{
    /// <summary>
    /// The order of the eighteen parameters must match the positional call in AModeloDeRespuesta.
    /// Several neighbours share a type (string or decimal), so a swap still compiles and quietly
    /// moves quantities, prices or descriptions to the wrong property.
    /// </summary>
    public LineasPedidoCompraDameFichaOkLinea(int p_n_lin, string? p_gaart_cod, string? p_gaart_des, string? p_descrip, string p_gaalmnom_cod, string? p_gaalmnom_des, decimal p_c_uni1, decimal? p_c_serv1, string? p_gaunitip_uni1, string? p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, decimal p_importe, DateTime? p_f_entrprev, Historica? p_hist_sn, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
    {
        // N_lin is an int, so it always has a value. Required cannot fail on it, because a missing
        // value becomes 0.
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        Gaalmnom_des = p_gaalmnom_des;
        // C_uni1, Pr_precio and Importe are non-nullable decimals and always carry a value.
        // C_serv1 and Pj_dtomed are nullable and can carry null.
        C_uni1 = p_c_uni1;
        C_serv1 = p_c_serv1;
        Gaunitip_uni1 = p_gaunitip_uni1;
        Gaunitip_uni1_des = p_gaunitip_uni1_des;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Importe = p_importe;
        F_entrprev = p_f_entrprev;
        // Hist_sn arrives already converted to the response enum, or as null when the source had
        // none.
        Hist_sn = p_hist_sn;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        // Every property is set only here or through init, so the line cannot change after
        // construction.
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Guarda el N_lin.
    /// </summary>
    [Required]
    public int N_lin
    { get; init; }

    /// <summary>
    /// Guarda el Gaart_cod.
    /// </summary>
    public string? Gaart_cod
    { get; init; }

    /// <summary>
    /// Guarda el Gaart_des.
    /// </summary>
    public string? Gaart_des
    { get; init; }

    /// <summary>
    /// Guarda el Descrip.
    /// </summary>
    public string? Descrip
    { get; init; }

    /// <summary>
    /// Guarda el Gaalmnom_cod.
    /// </summary>
    public string? Gaalmnom_cod
    { get; init; }

    /// <summary>
    /// Guarda el Gaalmnom_des.
    /// </summary>
    public string? Gaalmnom_des
    { get; init; }

    /// <summary>
    /// Guarda el C_uni1.
    /// </summary>
    public decimal C_uni1
    { get; init; }

    /// <summary>
    /// Guarda el C_serv1.
    /// </summary>
    public decimal? C_serv1
    { get; init; }

    /// <summary>
    /// Guarda el Gaunitip_uni1.
    /// </summary>
    public string? Gaunitip_uni1
    { get; init; }

    /// <summary>
    /// Guarda el Gaunitip_uni1_des.
    /// </summary>
    public string? Gaunitip_uni1_des
    { get; init; }

    /// <summary>
    /// Guarda el Pr_precio.
    /// </summary>
    public decimal Pr_precio
    { get; init; }

    /// <summary>
    /// Guarda el Pj_dtomed.
    /// </summary>
    public decimal? Pj_dtomed
    { get; init; }

    /// <summary>
    /// Guarda el Importe.
    /// </summary>
    public decimal Importe
    { get; init; }

    /// <summary>
    /// Guarda el F_entrprev.
    /// </summary>
    [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
    public DateTime? F_entrprev
    { get; init; }

    /// <summary>
    /// Guarda el Hist_sn.
    /// </summary>
    public Historica? Hist_sn
    { get; init; }

    /// <summary>
    /// Guarda el Monedas_cod.
    /// </summary>
    public string? Monedas_cod
    { get; init; }

    /// <summary>
    /// Guarda el Monedas_des.
    /// </summary>
    public string? Monedas_des
    { get; init; }

    /// <summary>
    /// Guarda el Monedas_iso.
    /// </summary>
    public string? Monedas_iso
    { get; init; }

    /// <summary>
    /// Convierte un ModeloDeCasoDeUso a su modelo correspondiente en la
    /// respuesta.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
    /// la respuesta.
    /// <c>null</c> si <paramref name="p_valor"/> es <c>null</c>.
    /// </returns>
    public static LineasPedidoCompraDameFichaOkLinea? AModeloDeRespuesta(ModeloDeCasoDeUso? p_valor)
    {
        // Hist_sn goes through the nullable overload, so a null source becomes null in the
        // response. A value outside S and N throws ParametrosIncorrectosException, and the line is
        // not created. The other fields are copied unchanged.
        if (p_valor is null) return null;
        else return new LineasPedidoCompraDameFichaOkLinea(
            p_valor.N_lin, p_valor.Gaart_cod, p_valor.Gaart_des, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.Gaalmnom_des, p_valor.C_uni1, p_valor.C_serv1, p_valor.Gaunitip_uni1, p_valor.Gaunitip_uni1_des, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.Importe, p_valor.F_entrprev, HistoricaExtensiones.AModeloDeRespuesta(p_valor.Hist_sn), p_valor.Monedas_cod, p_valor.Monedas_des, p_valor.Monedas_iso);
    }

    /// <summary>
    /// Convierte un ModeloDeCasoDeUso a su modelo correspondiente en la
    /// respuesta.
    /// </summary>
    /// <param name="p_valor">
    /// Valor a convertir.
    /// </param>
    /// <returns>
    /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
    /// la respuesta.
    /// </returns>
    public static LineasPedidoCompraDameFichaOkLinea DeModeloDeCasoDeUso(ModeloDeCasoDeUso p_valor)
    {
        // The null-forgiving operator holds because AModeloDeRespuesta returns null only for a
        // null input, and this parameter is non-nullable.
        return AModeloDeRespuesta(p_valor)!;
    }

    /// <summary>
    /// Tipo Historica.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "LineasPedidoCompraDameFichaOkLineaHistorica")]
    public enum Historica
    {
        /// <summary>
        /// JsonStringEnumMemberConverter writes this Value, so S goes out as "S". Renaming the
        /// member leaves the JSON unchanged, but editing Value changes it.
        /// </summary>
        [EnumMember(Value = "S")]
        S,
        /// <summary>
        /// N goes out as "N". This value must stay different from the one for S so that both can be
        /// read back.
        /// </summary>
        [EnumMember(Value = "N")]
        N,
    }

    /// <summary>
    /// Proporciona funcionalidades de extensión para <see cref="Historica"/>.
    /// </summary>
    public static class HistoricaExtensiones
    {
        /// <summary>
        /// Convierte un ModeloDeCasoDeUso.Linea.Historica a su modelo
        /// correspondiente en la respuesta.
        /// </summary>
        /// <param name="p_valor">
        /// Valor a convertir.
        /// </param>
        /// <returns>
        /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
        /// la respuesta.
        /// </returns>
        /// <exception cref="ParametrosIncorrectosException">
        /// <paramref name="p_valor"/> no es válido.
        /// </exception>
        public static Historica AModeloDeRespuesta(ModeloDeCasoDeUso.Historica p_valor)
        {
            // Values outside the declared members, such as integers cast to the enum, throw
            // ParametrosIncorrectosException. Any member added to the use-case Historica needs a
            // case here.
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.Historica.S:
                    return Historica.S;
                case ModeloDeCasoDeUso.Historica.N:
                    return Historica.N;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Convierte un ModeloDeCasoDeUso.Linea.Historica? a su modelo
        /// correspondiente en la respuesta.
        /// </summary>
        /// <param name="p_valor">
        /// Valor a convertir.
        /// </param>
        /// <returns>
        /// El valor correspondiente a <paramref name="p_valor"/> en el modelo de
        /// la respuesta.
        /// <c>null</c> si <paramref name="p_valor"/> es <c>null</c>.
        /// </returns>
        /// <exception cref="ParametrosIncorrectosException">
        /// <paramref name="p_valor"/> no es válido.
        /// </exception>
        public static Historica? AModeloDeRespuesta(ModeloDeCasoDeUso.Historica? p_valor)
        {
            // Null must return before the switch, because there it would reach the default branch
            // and throw.
            if (p_valor is null) return null;
            switch (p_valor)
            {
                case ModeloDeCasoDeUso.Historica.S:
                    return Historica.S;
                case ModeloDeCasoDeUso.Historica.N:
                    return Historica.N;
                default:
                    // Any non-null value without a case is rejected the same way as in the
                    // non-nullable overload.
                    throw new ParametrosIncorrectosException();
            }
        }
    }
}

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// Modelo de respuesta del resultado de la operación.
/// </summary>
[DataContract(Name = "LineasAlbaranCompraDameFichaOkLinea")]
public class LineasAlbaranCompraDameFichaOkLinea
{
    /// <summary>
    /// Número de línea del albarán
    /// </summary>
    [Required]
    public int N_lin { get; init; }

    /// <summary>
    /// Código del artículo
    /// </summary>
    public string? Gaart_cod { get; init; }

    /// <summary>
    /// Descripción del artículo
    /// </summary>
    public string? Gaart_des { get; init; }

    /// <summary>
    /// Descripción de la línea
    /// </summary>
    public string? Descrip { get; init; }

    /// <summary>
    /// Código del almacén
    /// </summary>
    public string? Gaalmnom_cod { get; init; }

    /// <summary>
    /// Descripción del almacén
    /// </summary>
    public string? Gaalmnom_des { get; init; }

    /// <summary>
    /// Cantidad en la unidad de informe
    /// </summary>
    public decimal C_uni1 { get; init; }

    /// <summary>
    /// Código de la unidad de informe
    /// </summary>
    public string? Gaunitip_uni1 { get; init; }

    /// <summary>
    /// Descripción de la unidad de informe
    /// </summary>
    public string? Gaunitip_uni1_des { get; init; }

    /// <summary>
    /// Precio unitario
    /// </summary>
    public decimal Pr_precio { get; init; }

    /// <summary>
    /// Porcentaje de descuento mediante porcentaje medio
    /// </summary>
    public decimal? Pj_dtomed { get; init; }

    /// <summary>
    /// Importe total neto
    /// </summary>
    public decimal Importe { get; init; }

    /// <summary>
    /// Indica si está histórica o no
    /// </summary>
    public Historica? Hist_sn { get; init; }

    /// <summary>
    /// Código de la divisa
    /// </summary>
    public string? Monedas_cod { get; init; }

    /// <summary>
    /// Descripción de la divisa
    /// </summary>
    public string? Monedas_des { get; init; }

    /// <summary>
    /// ISO de la divisa
    /// </summary>
    public string? Monedas_iso { get; init; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="p_n_lin">Número de línea del albarán</param>
    /// <param name="p_gaart_cod">Código del artículo</param>
    /// <param name="p_gaart_des">Descripción del artículo</param>
    /// <param name="p_descrip">Descripción de la línea</param>
    /// <param name="p_gaalmnom_cod">Código del almacén</param>
    /// <param name="p_gaalmnom_des">Descripción del almacén</param>
    /// <param name="p_c_uni1">Cantidad en la unidad de informe</param>
    /// <param name="p_gaunitip_uni1">Código de la unidad de informe</param>
    /// <param name="p_gaunitip_uni1_des">Descripción de la unidad de informe</param>
    /// <param name="p_pr_precio">Precio unitario</param>
    /// <param name="p_pj_dtomed">Porcentaje de descuento mediante porcentaje medio</param>
    /// <param name="p_importe">Importe total neto</param>
    /// <param name="p_hist_sn">Indica si está histórica o no</param>
    /// <param name="p_monedas_cod">Código de la divisa</param>
    /// <param name="p_monedas_des">Descripción de la divisa</param>
    /// <param name="p_monedas_iso">ISO de la divisa</param>
    public LineasAlbaranCompraDameFichaOkLinea(int p_n_lin, string? p_gaart_cod, string? p_gaart_des, string? p_descrip, string? p_gaalmnom_cod, string? p_gaalmnom_des, decimal p_c_uni1, string? p_gaunitip_uni1, string? p_gaunitip_uni1_des, decimal p_pr_precio, decimal? p_pj_dtomed, decimal p_importe, Historica? p_hist_sn, string? p_monedas_cod, string? p_monedas_des, string? p_monedas_iso)
    {
        // Values are stored as received; Required on N_lin has no effect on an int, since zero is
        // also accepted.
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Gaart_des = p_gaart_des;
        Descrip = p_descrip;
        Gaalmnom_cod = p_gaalmnom_cod;
        Gaalmnom_des = p_gaalmnom_des;
        C_uni1 = p_c_uni1;
        Gaunitip_uni1 = p_gaunitip_uni1;
        Gaunitip_uni1_des = p_gaunitip_uni1_des;
        Pr_precio = p_pr_precio;
        Pj_dtomed = p_pj_dtomed;
        Importe = p_importe;
        Hist_sn = p_hist_sn;
        Monedas_cod = p_monedas_cod;
        Monedas_des = p_monedas_des;
        Monedas_iso = p_monedas_iso;
    }

    /// <summary>
    /// Convierte un modelo del caso de uso en modelo de respuesta
    /// </summary>
    /// <param name="p_valor">Valor a convertir</param>
    /// <returns>Valor convertido</returns>
    public static LineasAlbaranCompraDameFichaOkLinea? AModeloDeRespuesta(ILineasAlbaranCompraDameFicha.Linea? p_valor)
    {
        // A null line yields null. Amounts, price and discount are copied without rounding or
        // recalculation, so Importe is whatever the business layer computed and is not derived
        // here from C_uni1, Pr_precio and Pj_dtomed.
        return p_valor is null ? null : new LineasAlbaranCompraDameFichaOkLinea
        (
            p_n_lin: p_valor.N_lin,
            p_gaart_cod: p_valor.Gaart_cod,
            p_gaart_des: p_valor.Gaart_des,
            p_descrip: p_valor.Descrip,
            p_gaalmnom_cod: p_valor.Gaalmnom_cod,
            p_gaalmnom_des: p_valor.Gaalmnom_des,
            p_c_uni1: p_valor.C_uni1,
            p_gaunitip_uni1: p_valor.Gaunitip_uni1,
            p_gaunitip_uni1_des: p_valor.Gaunitip_uni1_des,
            p_pr_precio: p_valor.Pr_precio,
            p_pj_dtomed: p_valor.Pj_dtomed,
            p_importe: p_valor.Importe,
            p_hist_sn: HistoricaExtensiones.AModeloDeRespuesta(p_valor.Hist_sn),
            p_monedas_cod: p_valor.Monedas_cod,     
            p_monedas_des: p_valor.Monedas_des,     
            p_monedas_iso: p_valor.Monedas_iso      
        );
    }

    /// <summary>
    /// Convierte el modelo de caso de uso en modelo de respuesta.
    /// </summary>
    /// <param name="p_valor">Valor del modelo.</param>
    /// <returns>Valor del modelo convertido.</returns>
    public static LineasAlbaranCompraDameFichaOkLinea? DeModeloDeCasoDeUso(ILineasAlbaranCompraDameFicha.Linea? p_valor)
    {
        // Alias of AModeloDeRespuesta under the other naming convention; both share one body.
        return AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Clase para extensiones
    /// </summary>
    public static class HistoricaExtensiones
    {
        /// <summary>
        /// Convierte un modelo del caso de uso en modelo de respuesta
        /// </summary>
        /// <param name="p_valor">Valor a convertir</param>
        /// <returns>Valor convertido</returns>
        public static Historica AModeloDeRespuesta(ILineasAlbaranCompraDameFicha.Linea.Historica p_valor)
        {
            // Only S and N have a published code ("S" and "N" on the wire). Any other value of the
            // business enum throws ParametrosIncorrectosException, so adding a state to the
            // business layer also needs a member in Historica below.
            return p_valor switch
            {
                ILineasAlbaranCompraDameFicha.Linea.Historica.S => Historica.S,
                ILineasAlbaranCompraDameFicha.Linea.Historica.N => Historica.N,
                _ => throw new ParametrosIncorrectosException()
            };
        }

        /// <summary>
        /// Convierte un modelo del caso de uso en modelo de respuesta
        /// </summary>
        /// <param name="p_valor">Valor a convertir</param>
        /// <returns>Valor convertido</returns>
        public static Historica? AModeloDeRespuesta(ILineasAlbaranCompraDameFicha.Linea.Historica? p_valor)
        {
            // Nullable overload used for Hist_sn: a missing archived flag stays null in the
            // response instead of defaulting to N, while an unknown non-null value still throws.
            return p_valor switch
            {
                ILineasAlbaranCompraDameFicha.Linea.Historica.S => Historica.S,
                ILineasAlbaranCompraDameFicha.Linea.Historica.N => Historica.N,
                null => null,
                _ => throw new ParametrosIncorrectosException()
            };
        }
    }

    /// <summary>
    /// Indica si está histórica o no
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [DataContract(Name = "LineasAlbaranCompraDameFichaOkLineaHistorica")]
    public enum Historica
    {
        /// <summary>
        /// Histórica
        /// </summary>
        [EnumMember(Value = "S")]
        S,

        /// <summary>
        /// No está histórica
        /// </summary>
        [EnumMember(Value = "N")]
        N
    }
}

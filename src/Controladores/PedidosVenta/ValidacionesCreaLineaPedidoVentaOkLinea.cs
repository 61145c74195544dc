/*
 * Copies the six values of IValidacionesCreaLineaPedidoVenta.Linea into an immutable response
 * object; a null source gives null.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// nameof keeps the contract name equal to the class name.
/// </summary>
[DataContract(Name = nameof(ValidacionesCreaLineaPedidoVentaOkLinea))]
public class ValidacionesCreaLineaPedidoVentaOkLinea
{
    /// <summary>
    /// N_lin is nullable, so the response may carry no line number; the other numeric fields are
    /// nullable too.
    /// </summary>
    public int? N_lin { get; init; }

    public string Gaart_cod { get; init; }

    public string Descrip { get; init; }

    public decimal? C_uni1 { get; init; }

    public decimal? Pr_precio { get; init; }

    /// <summary>
    /// Uses the same ConversorDate serialization as the other date fields in these responses.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime? F_entrprev { get; init; }

    public ValidacionesCreaLineaPedidoVentaOkLinea(int? p_n_lin, string p_gaart_cod, string p_descrip, decimal? p_c_uni1, decimal? p_pr_precio, DateTime? p_f_entrprev)
    {
        N_lin = p_n_lin;
        Gaart_cod = p_gaart_cod;
        Descrip = p_descrip;
        C_uni1 = p_c_uni1;
        Pr_precio = p_pr_precio;
        F_entrprev = p_f_entrprev;
    }

    /// <summary>
    /// This is the only conversion entry point for this type; there is no AModeloDeRespuesta alias,
    /// so callers must use this name.
    /// </summary>
    public static ValidacionesCreaLineaPedidoVentaOkLinea DeModeloDeCasoDeUso(IValidacionesCreaLineaPedidoVenta.Linea p_valor) =>
        p_valor is not null
        ? new ValidacionesCreaLineaPedidoVentaOkLinea
            (
                  p_valor.N_lin,
                  p_valor.Gaart_cod,
                  p_valor.Descrip,
                  p_valor.C_uni1,
                  p_valor.Pr_precio,
                  p_valor.F_entrprev
            )
        : null;
}

// Stand-in of the ERP's payment conditions of legal entities in each company group
// ("rsociales_condiciones"); the payment method's name comes from "formas_pago".
namespace Dalrazo.Api.Host.Tablas;

public class RsocialCondicion
{
    public string Empgrupo_cod { get; set; } = "";

    public string Rsocial_cod { get; set; } = "";

    public string Cod { get; set; } = "";

    public string Descrip { get; set; } = "";

    public string Fpago_cod { get; set; } = "";

    public int? Diapag1 { get; set; }

    public int? Diapag2 { get; set; }

    public int? Diapag3 { get; set; }

    public int? Diapag4 { get; set; }

    /// <summary>S or N: payment days move to the end of the month.</summary>
    public string Fin_mes_sn { get; set; } = "N";
}

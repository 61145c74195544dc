// Stand-in of the columns the ERP's purchase document headers share ("albaranes_compra",
// "facturas_compra", "pedidos_compra"): company, supplier, currency, tax rate and history flag.
// Each header table adds its own type and number; the amounts come from the lines, discounts and
// surcharges.
namespace Dalrazo.Api.Host.Tablas;

public abstract class DocumentoCompra
{
    public string Empgrupo_cod { get; set; } = "";

    public string Emp_cod { get; set; } = "";

    public int Ggclipr_cod { get; set; }

    public string Monedas_cod { get; set; } = "EUR";

    /// <summary>Tax rate (percent) on the lines less discounts plus surcharges.</summary>
    public decimal Pj_impu { get; set; }

    /// <summary>S: moved to history; N: live.</summary>
    public string Hist_sn { get; set; } = "N";

    /// <summary>The document type and number that the child tables use as Doctip_cod and N_doc.</summary>
    public abstract string Doctip_cod { get; }

    public abstract int N_doc { get; }
}

/// <summary>A purchase delivery note ("albaranes_compra").</summary>
public class AlbaranCompra : DocumentoCompra
{
    public string Ggalbtip_cod { get; set; } = "";

    public string? Ggalbtip_des { get; set; }

    public int N_albaran { get; set; }

    public DateTime F_albaran { get; set; }

    public string Ggestado_cod { get; set; } = "";

    public string? Ggestado_des { get; set; }

    public string? Ggmenvio_cod { get; set; }

    public string? Ggmenvio_des { get; set; }

    /// <summary>DEBIDOS, PAGADOS, CARGADOS or SIN-DETERMINAR.</summary>
    public string Portpag { get; set; } = "SIN-DETERMINAR";

    public string? Atte { get; set; }

    public string? Su_ref_albaran { get; set; }

    public string? ClasifPro1 { get; set; }

    public string? ClasifPro2 { get; set; }

    public string? ClasifPro3 { get; set; }

    public string? Comentario { get; set; }

    public override string Doctip_cod => Ggalbtip_cod;

    public override int N_doc => N_albaran;
}

/// <summary>A purchase order ("pedidos_compra"); state P pending, S served.</summary>
public class PedidoCompra : DocumentoCompra
{
    public string Ggpedtip_cod { get; set; } = "";

    public string? Ggpedtip_des { get; set; }

    public int N_pedido { get; set; }

    public DateTime F_ped { get; set; }

    public string Ggestado_cod { get; set; } = "";

    public string? Ggestado_des { get; set; }

    public string? Ggmenvio_cod { get; set; }

    public string? Ggmenvio_des { get; set; }

    /// <summary>DEBIDOS, PAGADOS, CARGADOS or SIN-DETERMINAR.</summary>
    public string Portpag { get; set; } = "SIN-DETERMINAR";

    public string? Atte { get; set; }

    public string? Su_ref_ped { get; set; }

    public string? ClasifPro1 { get; set; }

    public string? ClasifPro2 { get; set; }

    public string? ClasifPro3 { get; set; }

    public string? Comentario { get; set; }

    public override string Doctip_cod => Ggpedtip_cod;

    public override int N_doc => N_pedido;
}

/// <summary>A purchase invoice ("facturas_compra"); what is still to pay is the total less what was paid.</summary>
public class FacturaCompra : DocumentoCompra
{
    public string Factutipo_cod { get; set; } = "";

    public string? Factutipo_des { get; set; }

    public int N_factura { get; set; }

    /// <summary>The supplier's own invoice number.</summary>
    public string? S_factura { get; set; }

    public DateTime F_factura { get; set; }

    public string? Fpago_cod { get; set; }

    public string? Tefect_cod { get; set; }

    public string? Tefect_des { get; set; }

    /// <summary>S or N.</summary>
    public string Contabilizada { get; set; } = "N";

    public decimal Importe_pagado { get; set; }

    public DateTime? F_prox_vcto { get; set; }

    public decimal? Importe_prox_vcto { get; set; }

    public override string Doctip_cod => Factutipo_cod;

    public override int N_doc => N_factura;
}

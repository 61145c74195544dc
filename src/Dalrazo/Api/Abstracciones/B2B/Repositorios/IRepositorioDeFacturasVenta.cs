using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Sales invoices and their due dates, as the signed-in user may see them.</summary>
public interface IRepositorioDeFacturasVenta
{
    /// <summary>Whether the invoice exists and the user may read it.</summary>
    VerificacionFactura VerificaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Permite p_permite);

    ListadoPaginado<Factura> DameListaFacturas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Factura DameFichaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura);

    IEnumerable<Linea> DameLineasFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Descuento> DameListaDescuentosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Descuento> DameListaRecargosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The due dates of the invoices the user may read.</summary>
    ListadoPaginado<Vencimiento> DameListaVcto(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The use cases ask for Cliente or Ver: both are the right to read.</summary>
    public enum Permite { Cliente, Ver = Cliente }

    /// <summary>Some use cases read the good answer as Correcto, others as Existe.</summary>
    public enum VerificacionFactura { Correcto, NoExiste, NoPermitido, Existe = Correcto }

    public record Factura(
        string Factutipo_cod,
        string Factutipo_des,
        int N_factura,
        string S_factura,
        DateTime F_factura,
        int Ggclipr_cod,
        string Ggclipr_nom,
        int? Gvagente_cod,
        string Gvagente_nom,
        string Rsocial_cod,
        string Rsocial_nom,
        string Monedas_cod,
        string Monedas_des,
        string? Monedas_iso,
        decimal Importe_lineas,
        decimal Importe_dto,
        decimal Importe_rec,
        decimal Importe_impu,
        decimal Importe_total,
        decimal Importe_pdte,
        string Hist_sn,
        string Fpago_cod,
        string Fpago_des,
        string Tefect_cod,
        string Tefect_des,
        string Contabilizada,
        DateTime? F_prox_vcto,
        decimal? Importe_prox_vcto,
        Direccion Direccion_fac);

    public record Direccion(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);

    /// <summary>A line of the invoice and the delivery note it comes from.</summary>
    public record Linea(string Ggalbtip_cod, int N_albaran, int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod, string Gaalmnom_des, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, string Monedas_cod, string Monedas_des, string? Monedas_iso);

    /// <summary>A discount or a surcharge of the invoice.</summary>
    public record Descuento(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string? Monedas_iso);

    /// <summary>A due date; Situacion is COBRADO or PENDIENTE.</summary>
    public record Vencimiento(int N_sec, DateTime F_vcto, decimal I_monemp, string Tefect_cod, string Tefect_des, string Cfestado_cod, string Cfestado_des, string Factutipo_cod, string Factutipo_des, int N_factura, DateTime F_factura, string S_factura, int? Ggclipr_cod, string Ggclipr_nom, string Rsocial_cod, string Rsocial_nom, string Situacion, string Monedas_cod, string Monedas_des);
}

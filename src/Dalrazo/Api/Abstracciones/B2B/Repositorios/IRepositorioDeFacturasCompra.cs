using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Purchase documents of the signed-in user: a supplier sees only its own, an administrator all.</summary>
public interface IRepositorioDeFacturasCompra
{
    VerificacionFactura VerificaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Permite p_permite);

    IEnumerable<Factura> DameListaFacturas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Factura DameFichaFactura(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura);

    IEnumerable<Linea> DameLineasFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<DesRec> DameListaDescuentosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<DesRec> DameListaRecargosFacturas(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>What the check is for: the invoice and its lines (Historica: historical ones too) or its discounts (Ver).</summary>
    public enum Permite { Historica, Ver }

    /// <summary>Callers read the outcomes with two spellings.</summary>
    public enum VerificacionFactura { Correcta, NoExiste, NoPermitido, Existe = Correcta }

    /// <summary>An invoice; Hist_sn and Contabilizada are S or N.</summary>
    public record Factura(string Factutipo_cod, string Factutipo_des, int N_factura, int Ggclipr_cod, string Ggclipr_nom, string S_factura, DateTime F_factura,
        string Rsocial_cod, string Rsocial_nom, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal Importe_lineas, decimal Importe_dto,
        decimal Importe_rec, decimal Importe_impu, decimal Importe_total, decimal Importe_pdte, string Hist_sn, string Fpago_cod, string Fpago_des,
        string Tefect_cod, string Tefect_des, string Contabilizada, DateTime? F_prox_vcto, decimal? Importe_prox_vcto, DireccionFactura Direccion_fac);

    /// <summary>The billing address of the invoice.</summary>
    public record DireccionFactura(string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom,
        string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);

    /// <summary>A line, with the delivery note it comes from.</summary>
    public record Linea(string Ggalbtip_cod, int N_albaran, int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod,
        string Gaalmnom_des, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal Pj_dtomed, decimal Importe,
        string Monedas_cod, string Monedas_des, string Monedas_iso);

    public record DesRec(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string Monedas_iso);
}

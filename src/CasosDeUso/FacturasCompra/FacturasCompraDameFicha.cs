/*
 * Returns the full header of one purchase invoice, identified by group, company, invoice type and
 * number. Inside a single unit-of-work call the repository first checks the invoice and reads it
 * only when the check reports Correcta. A missing invoice becomes NoExisteException and a
 * forbidden one becomes NoPermitidoException, each with the invoice number formatted into a
 * resource message. The row that was read is then copied field by field into the interface's
 * Factura record, translating the S/N flag strings into enums and rebuilding the billing address.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.FacturasCompra;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using System;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasCompra.IFacturasCompraDameFicha.Factura;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasCompra;

[CasoDeUso(typeof(IFacturasCompraDameFicha), ServiceLifetime.Scoped)]
public class FacturasCompraDameFicha : IFacturasCompraDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeFacturasCompra repositorio;
    
    public FacturasCompraDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasCompra repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public IFacturasCompraDameFicha.Factura Ejecuta(string p_empgrupo_cod, string p_emp_cod, 
        string p_factutipo_cod, int p_n_factura)
    {
        // The check and the read share one lambda, so both run within the same Ejecuta call and
        // the read happens only after the check has passed.
        IRepositorioDeFacturasCompra.Factura v_factura = unidadDeTrabajo.Ejecuta(
            () =>
            {
                // Historica is the Permite value given to the check, and the result decides which
                // branch below runs.
                var verificacion = repositorio.VerificaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura,
                    IRepositorioDeFacturasCompra.Permite.Historica);
                switch (verificacion)
                {
                    case IRepositorioDeFacturasCompra.VerificacionFactura.NoExiste:
                        throw new NoExisteException(
                            string.Format(Recursos.CasosDeUso.FacturasCompra.FacturasCompraDameFicha.NoExiste, p_n_factura));
                    case IRepositorioDeFacturasCompra.VerificacionFactura.Correcta:
                        // Correcta is the only path that reaches the repository read. The other
                        // cases throw, so v_factura is never assigned from them.
                        return repositorio.DameFichaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura);
                    case IRepositorioDeFacturasCompra.VerificacionFactura.NoPermitido:
                        throw new NoPermitidoException(
                            string.Format(Recursos.CasosDeUso.FacturasCompra.FacturasCompraDameFicha.NoPermitido, p_n_factura));
                    // Any other VerificacionFactura value fails with NotSupportedException instead
                    // of reaching the read.
                    default: throw new NotSupportedException();
                }
            });
        
        string v_Factutipo_cod = v_factura.Factutipo_cod;
        string v_Factutipo_des = v_factura.Factutipo_des;
        int v_N_factura = v_factura.N_factura;
        int v_Ggclipr_cod = v_factura.Ggclipr_cod;
        string v_Ggclipr_nom = v_factura.Ggclipr_nom;
        string v_S_factura = v_factura.S_factura;
        DateTime v_F_factura = v_factura.F_factura;
        string v_Rsocial_cod = v_factura.Rsocial_cod;
        string v_Rsocial_nom = v_factura.Rsocial_nom;
        string v_Monedas_cod = v_factura.Monedas_cod;
        string v_Monedas_des = v_factura.Monedas_des;
        decimal v_Importe_lineas = v_factura.Importe_lineas;
        decimal v_Importe_dto = v_factura.Importe_dto;
        decimal v_Importe_impu = v_factura.Importe_impu;
        decimal v_Importe_total = v_factura.Importe_total;
        decimal v_Importe_pdte = v_factura.Importe_pdte;
        // The stored flag must be exactly "N" or "S". Any other string, including null or
        // lowercase, throws NotSupportedException, so the nullable Historica never gets null from
        // here.
        IFacturasCompraDameFicha.Factura.Historica? v_Hist_sn = v_factura.Hist_sn switch
        {
            "N" => IFacturasCompraDameFicha.Factura.Historica.No,
            "S" => IFacturasCompraDameFicha.Factura.Historica.Si,
            _ => throw new NotSupportedException()
        };
        string v_Fpago_cod = v_factura.Fpago_cod;
        string v_Fpago_des = v_factura.Fpago_des;
        string v_Tefect_cod = v_factura.Tefect_cod;
        string v_Tefect_des = v_factura.Tefect_des;
        // This follows the same rule as the history flag, but maps to FacturaContabilizada, which
        // is imported through the static using of Factura.
        var v_Contabilizada = v_factura.Contabilizada switch
        {
            "S" => FacturaContabilizada.Si,
            "N" => FacturaContabilizada.No,
            _ => throw new NotSupportedException()
        };
        DateTime? v_F_prox_vcto = v_factura.F_prox_vcto;
        decimal? v_Importe_prox_vcto = v_factura.Importe_prox_vcto;
        // The address is rebuilt as the interface's own Direccion type. Email is turned into a
        // string and then explicitly converted to Email.
        var v_Direccion_fac = new IFacturasCompraDameFicha.Factura.Direccion(
            v_factura.Direccion_fac.Rsocdir_cod, v_factura.Direccion_fac.Rsocdir_nom,
            v_factura.Direccion_fac.Dir, v_factura.Direccion_fac.Cod_postal,
            v_factura.Direccion_fac.Poblac_cod, v_factura.Direccion_fac.Poblac_nom,
            v_factura.Direccion_fac.Provi_cod, v_factura.Direccion_fac.Provi_nom,
            v_factura.Direccion_fac.Paises_cod, v_factura.Direccion_fac.Paises_nom,
            v_factura.Direccion_fac.Telefono, (Email)v_factura.Direccion_fac.Email.ToString(),
            v_factura.Direccion_fac.Telefax);
        decimal v_Importe_rec = v_factura.Importe_rec;
        string v_Monedas_iso = v_factura.Monedas_iso;

        // Arguments are positional, so their order must match the Factura constructor exactly.
        // Several neighbours share a type (strings, decimals), so a swap would still compile
        // without error.
        return new IFacturasCompraDameFicha.Factura(v_Factutipo_cod, v_Factutipo_des, v_N_factura,
            v_Ggclipr_cod, v_Ggclipr_nom, v_S_factura, v_F_factura, v_Rsocial_cod, v_Rsocial_nom, v_Monedas_cod,
            v_Monedas_des, v_Importe_lineas, v_Importe_dto, v_Importe_impu, v_Importe_total, v_Importe_pdte, v_Hist_sn,
            v_Fpago_cod, v_Fpago_des, v_Tefect_cod, v_Tefect_des, v_Contabilizada, v_F_prox_vcto,
            v_Importe_prox_vcto, v_Direccion_fac, v_Importe_rec, v_Monedas_iso);
    }
}

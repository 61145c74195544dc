using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.FacturasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta
{
    /// <summary>
    /// Use case that lists the surcharges of one sales invoice once the invoice has been checked to
    /// exist and to be accessible to the user.
    /// </summary>
    [CasoDeUso(typeof(IRecargosFacturaVentaDameLista), ServiceLifetime.Scoped)]
    public class RecargosFacturaVentaDameLista : IRecargosFacturaVentaDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeFacturasVenta repositorio;

        public RecargosFacturaVentaDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IRecargosFacturaVentaDameLista.Recargo[] Ejecuta(
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_factutipo_cod,
            int p_n_factura,
            Dalrazo.Filtros.Condicion p_filtros,
            Dalrazo.Filtros.Ordenacion p_orden,
            int? p_pagina,
            int? p_elementos)
        {
            // The check and the read run in the same unit of work, so the surcharges are read only
            // after verification returns Correcto. The mapping to Recargo happens after the unit
            // of work ends.
            return unidadDeTrabajo
                .Ejecuta(
                    () =>
                    {
                        // Verification is done with Permite.Cliente, and its result decides
                        // whether the surcharges are read at all.
                        var verificacion = repositorio.VerificaFactura(
                            p_empgrupo_cod, 
                            p_emp_cod, 
                            p_factutipo_cod, 
                            p_n_factura, 
                            IRepositorioDeFacturasVenta.Permite.Cliente);
                        
                        switch(verificacion)
                        {
                            case IRepositorioDeFacturasVenta.VerificacionFactura.NoExiste:
                                // The message is built from the invoice number alone; the invoice
                                // type is not part of it.
                                throw new NoExisteException(string.Format(RecargoFacturasVentaDameLista.NoExiste, p_n_factura));
                            case IRepositorioDeFacturasVenta.VerificacionFactura.Correcto:
                                return repositorio.DameListaRecargosFacturas(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura, p_filtros, p_orden, p_pagina, p_elementos).ToArray();
                            case IRepositorioDeFacturasVenta.VerificacionFactura.NoPermitido:
                                throw new NoPermitidoException(string.Format(RecargoFacturasVentaDameLista.NoPermitido, p_n_factura));
                            default:
                                // Any verification result other than the three handled ones is an
                                // error rather than an empty list.
                                throw new NotSupportedException();
                        }
                    })
                .Select(
                    p => new IRecargosFacturaVentaDameLista.Recargo(
                        p.Ggdtotip_cod,
                        p.Ggdtotip_des,
                        p.Base,
                        p.Pj_dto,
                        p.Importe,
                        p.Monedas_cod,
                        p.Monedas_des,
                        p.Monedas_iso
                    )
                )
                .ToArray();
        }
    }
}

/*
 * Returns the full header of one sales invoice, including its billing address. Inside the unit of
 * work, the same VerificaFactura gate runs with Permite.Cliente. NoExiste and NoPermitido become
 * exceptions whose messages are formatted with the invoice number, and only Correcto calls
 * DameFichaFactura. After the unit of work returns, the repository record is copied field by field
 * into IFacturasVentaDameFicha.Factura, with the accounting flag turned into an enum and the
 * address into a nested Direccion.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.FacturasVenta
{
    /// <summary>
    /// Scoped registration: one instance per DI scope, resolved through IFacturasVentaDameFicha.
    /// </summary>
    [CasoDeUso(typeof(IFacturasVentaDameFicha), ServiceLifetime.Scoped)]
    public class FacturasVentaDameFicha : IFacturasVentaDameFicha
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeFacturasVenta repositorio;

        public FacturasVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeFacturasVenta repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// The four parameters together are passed as the invoice key to both the check and the
        /// fetch.
        /// </summary>
        public IFacturasVentaDameFicha.Factura Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_factutipo_cod, int p_n_factura
        )
        {
            // factura holds whatever DameFichaFactura returned, since the delegate has no other
            // path that returns without throwing.
            var factura = unidadDeTrabajo.Ejecuta(
                () =>
                {
                    var verificacion = repositorio.VerificaFactura(
                        p_empgrupo_cod,
                        p_emp_cod,
                        p_factutipo_cod,
                        p_n_factura,
                        IRepositorioDeFacturasVenta.Permite.Cliente);

                    // Any outcome not listed falls to default and throws NotSupportedException, so
                    // DameFichaFactura is reached only after Correcto.
                    switch (verificacion)
                    {
                        case IRepositorioDeFacturasVenta.VerificacionFactura.NoExiste:
                            // The message resource belongs to this use case and is formatted with
                            // p_n_factura as its single argument.
                            throw new NoExisteException(string.Format(Recursos.CasosDeUso.FacturasVenta.FacturasVentaDameFicha.NoExiste, p_n_factura));
                        case IRepositorioDeFacturasVenta.VerificacionFactura.Correcto:
                            // The record is returned as is, with no null check, so the mapping
                            // below assumes a non-null result.
                            return repositorio.DameFichaFactura(p_empgrupo_cod, p_emp_cod, p_factutipo_cod, p_n_factura);
                        case IRepositorioDeFacturasVenta.VerificacionFactura.NoPermitido:
                            // Kept apart from NoExiste so the caller gets NoPermitidoException
                            // rather than NoExisteException. Both messages carry only the invoice
                            // number.
                            throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.FacturasVenta.FacturasVentaDameFicha.NoPermitido, p_n_factura));
                        default:
                            throw new NotSupportedException();
                    }
                }
            );

            // Contabilizada must be "S" or "N"; any other value, including null, throws
            // NotSupportedException while the result is being built. Direccion_fac and its Email
            // are dereferenced directly, so both must be present. The email is converted to text
            // and then cast to Dalrazo.Modelos.Email.
            return new IFacturasVentaDameFicha.Factura(
                factura.Factutipo_cod,
                factura.Factutipo_des,
                factura.N_factura,
                factura.Ggclipr_cod,
                factura.Ggclipr_nom,
                factura.Gvagente_cod,
                factura.Gvagente_nom,
                factura.S_factura,
                factura.F_factura,
                factura.Rsocial_cod,
                factura.Rsocial_nom,
                factura.Monedas_cod,
                factura.Monedas_des,
                factura.Importe_lineas,
                factura.Importe_dto,
                factura.Importe_impu,
                factura.Importe_total,
                factura.Importe_pdte,
                factura.Hist_sn,
                factura.Fpago_cod,
                factura.Fpago_des,
                factura.Tefect_cod,
                factura.Tefect_des,
                factura.Contabilizada switch
                {
                    "S" => IFacturasVentaDameFicha.Factura.FacturaContabilizada.Si,
                    "N" => IFacturasVentaDameFicha.Factura.FacturaContabilizada.No,
                    _ => throw new NotSupportedException(),
                },

                factura.F_prox_vcto,
                factura.Importe_prox_vcto,

                new IFacturasVentaDameFicha.Factura.Direccion(
                    factura.Direccion_fac.Rsocdir_cod,
                    factura.Direccion_fac.Rsocdir_nom,
                    factura.Direccion_fac.Dir,
                    factura.Direccion_fac.Cod_postal,
                    factura.Direccion_fac.Poblac_cod,
                    factura.Direccion_fac.Poblac_nom,
                    factura.Direccion_fac.Provi_cod,
                    factura.Direccion_fac.Provi_nom,
                    factura.Direccion_fac.Paises_cod,
                    factura.Direccion_fac.Paises_nom,
                    factura.Direccion_fac.Telefono,
                    (Dalrazo.Modelos.Email)factura.Direccion_fac.Email.ToString(),
                    factura.Direccion_fac.Telefax
                ),
                factura.Importe_rec,
                factura.Monedas_iso);
        }
    }
}

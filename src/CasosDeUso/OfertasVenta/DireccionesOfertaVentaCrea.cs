/*
 * Gives the last revision of a sales offer the billing or delivery address it lacks. It checks
 * that the revision is the last and editable and that no address of that type exists yet. It then
 * creates the address and rereads it in one unit of work, and copies the reread into the
 * contract's Direccion with the email wrapped in Email.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="IDireccionesOfertaVentaCrea"/>: da a la última revisión la dirección de facturación o de envío que no tiene.
/// </summary>
[CasoDeUso(typeof(IDireccionesOfertaVentaCrea), ServiceLifetime.Scoped)]
public class DireccionesOfertaVentaCrea : IDireccionesOfertaVentaCrea
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public DireccionesOfertaVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// Only the province and country codes are taken. The province and country names in the result
    /// come from the reread.
    /// </summary>
    public IDireccionesOfertaVentaCrea.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, IDireccionesOfertaVentaCrea.Tipo p_tipo, string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod,
        string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono, Email p_email, string p_telefax)
    {
        // The type key is built the same way as in the read and update use cases, so an address
        // created here is found by them.
        var v_tipo = p_tipo.ToString().ToUpperInvariant();
        var p = unidadDeTrabajo.Ejecuta(() =>
        {
            // As with updates, only the last revision, checked with Permite.Edicion, can receive a
            // new address.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaCrea.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaCrea.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
            // An address of this type already present is a parameter error, not a missing
            // resource. Changing it is left to the update use case.
            if (repositorio.DameFichaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo) is not null)
                throw new ParametrosIncorrectosException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaCrea.DireccionExiste, p_n_revision, p_n_ofe, v_tipo));
            // A null Email reaches the repository as a null string through the null-conditional
            // access.
            repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo, p_rsocdir_nom, p_dir, p_cod_postal,
                p_poblac_cod, p_poblac_nom, p_provi_cod, p_paises_cod, p_telefono, p_email?.Value, p_telefax);
            // The reread supplies values the request does not carry, such as the province and
            // country names.
            return repositorio.DameFichaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo);
        });
        // This result has Tipo but no Rsocdir_cod, and the stored email string is wrapped back in
        // Email.
        return new IDireccionesOfertaVentaCrea.Direccion(p.Tipo, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom, p.Provi_cod,
            p.Provi_nom, p.Paises_cod, p.Paises_nom, p.Telefono, new Email(p.Email), p.Telefax);
    }
}

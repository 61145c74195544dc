/*
 * Changes the billing or delivery address of the last revision of a sales offer. It checks that
 * the revision is the last and editable and that an address of that type exists. It then applies
 * the JSON Patch operations and rereads the stored address, all in one unit of work, before
 * copying the reread into the contract's Direccion.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="IDireccionesOfertaVentaActualiza"/>: modifica la dirección de facturación o de envío de la última revisión.
/// </summary>
[CasoDeUso(typeof(IDireccionesOfertaVentaActualiza), ServiceLifetime.Scoped)]
public class DireccionesOfertaVentaActualiza : IDireccionesOfertaVentaActualiza
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public DireccionesOfertaVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    public IDireccionesOfertaVentaActualiza.Direccion Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, IDireccionesOfertaVentaActualiza.Tipo p_tipo, JsonPatchOperacion[] p_peticion)
    {
        // The address type key is the enum member's name, upper-cased with invariant rules so the
        // current culture cannot change it.
        var v_tipo = p_tipo.ToString().ToUpperInvariant();
        var p = unidadDeTrabajo.Ejecuta(() =>
        {
            // VerificaUltimaRevision with Permite.Edicion limits changes to the last revision of
            // the offer.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaActualiza.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaActualiza.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
            // Only an existing address can be patched. Its absence raises NoExisteException with
            // the revision, offer and type key.
            if (repositorio.DameFichaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo) is null)
                throw new NoExisteException(string.Format(RecursosOfertasVenta.DireccionesOfertaVentaActualiza.DireccionNoExiste, p_n_revision, p_n_ofe, v_tipo));
            // A null operation list becomes an empty array, so the repository never receives null.
            repositorio.ActualizaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo, p_peticion ?? []);
            // The address is reread after the update so the result shows the stored values, not
            // the request.
            return repositorio.DameFichaDireccion(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, v_tipo);
        });
        // This result carries no Tipo, and Email is passed as the repository's string.
        return new IDireccionesOfertaVentaActualiza.Direccion(p.Rsocdir_cod, p.Rsocdir_nom, p.Dir, p.Cod_postal, p.Poblac_cod, p.Poblac_nom,
            p.Provi_cod, p.Provi_nom, p.Paises_cod, p.Paises_nom, p.Telefono, p.Email, p.Telefax);
    }
}

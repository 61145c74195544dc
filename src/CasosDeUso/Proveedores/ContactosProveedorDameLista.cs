/*
 * Lists the contacts of one supplier after checking that supplier with VerificaProveedor inside
 * the unit of work. When the check is Ok, the filter, order, page and page size are handed to
 * DameListaContactos unchanged. NoExiste, NoPermitido and unknown outcomes become
 * NoExisteException, NoPermitidoException and NotSupportedException. Each repository contact is
 * then copied into an API Contacto with its code, name, phone and email.
 */
namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Proveedores
{
    using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores;
    using Dalrazo.Api.Abstracciones.B2B.Repositorios;
    using Dalrazo.Bd.Servicios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.Filtros;
    using System;
    using System.Linq;
    using Contacto = Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeProveedores.Contacto;
    using Recursos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Proveedores.ContactosProveedorDameLista;
    using IApi = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Proveedores.IContactosProveedorDameLista;
    using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeProveedores;

    [CasoDeUso(typeof(IContactosProveedorDameLista))]
    public class ContactosProveedorDameLista : IContactosProveedorDameLista
    {
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeProveedores repositorio;

        public ContactosProveedorDameLista(
                    IUnidadDeTrabajo p_unidadDeTrabajo,
                    IRepositorioDeProveedores repositorio)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        public IApi.Contacto[] Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            // The Select chained after unidadDeTrabajo.Ejecuta maps the returned contacts once the
            // lambda has finished, and ToArray builds the final array.
            return unidadDeTrabajo.Ejecuta(() =>
            {
                // Passed to VerificaProveedor as null; the listing call takes no company code.
                string id_emp_cod = null;

                VerificacionProveedor v = repositorio.VerificaProveedor(p_empgrupo_cod, id_emp_cod, p_ggclipr_cod);
                switch (v)
                {
                    case VerificacionProveedor.NoExiste:
                        throw new NoExisteException(string.Format(Recursos.NoExiste, p_ggclipr_cod));
                    case VerificacionProveedor.Ok:
                        // Paging is not computed here: p_pagina and p_elementos, which may be
                        // null, reach the repository exactly as given.
                        return repositorio.DameListaContactos(p_empgrupo_cod, p_ggclipr_cod, p_filtros, p_orden, p_pagina, p_elementos);
                    case VerificacionProveedor.NoPermitido:
                        throw new NoPermitidoException(string.Format(Recursos.NoPermitido, p_ggclipr_cod));

                    default:
                        throw new NotSupportedException();
                }
            }).Select(p => new IApi.Contacto(
                                p.Contactip_cod,
                                p.Nombre,
                                p.Telefono,
                                p.Email)).ToArray();
        }
    }
}

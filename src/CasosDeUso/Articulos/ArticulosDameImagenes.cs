/*
 * Returns the images of one article of a company group and company, one page at a time. Inside a
 * unit of work, the repository first checks the article. Only an Ok result reads the image list,
 * and every other result throws with a message built from the article code. The rows that the unit
 * of work returns are then copied into the interface's Imagen records by URL, description and
 * observation.
 */
using System;
using System.Linq;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using RecursosArticulos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Articulos;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Articulos
{
    /// <summary>
    /// Busca las imagenes del articulo dado
    /// </summary>
    [CasoDeUsoAttribute(typeof(IArticulosDameImagenes), Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ArticulosDameImagenes : IArticulosDameImagenes
    {

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly IRepositorioDeArticulos repositorio;

        public ArticulosDameImagenes(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeArticulos repositorio)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
        }

        /// <summary>
        /// Page and size go to the repository unchanged, nulls included.
        /// </summary>
        public IArticulosDameImagenes.Imagen[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_pagina, int? p_elementos)
        {
            // The check and the read share one unit-of-work call, and the mapping to Imagen runs
            // on its result after the lambda has returned.
            return unidadDeTrabajo.Ejecuta(() =>
            {
                var veri = repositorio.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod);
                switch (veri)
                {
                    case IRepositorioDeArticulos.VerificacionArticulo.Ok:
                        return repositorio.DameListaImagen(p_empgrupo_cod, p_emp_cod, p_gaart_cod, p_pagina, p_elementos);

                    case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                        throw new NoExisteException(string.Format(RecursosArticulos.ArticulosDameImagenes.NoExiste, p_gaart_cod));

                    case IRepositorioDeArticulos.VerificacionArticulo.NoPermitido:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameImagenes.NoPermitido, p_gaart_cod));

                    // A historic article is refused with the same exception type as a forbidden
                    // one, and only the resource message differs.
                    case IRepositorioDeArticulos.VerificacionArticulo.Historico:
                        throw new NoPermitidoException(string.Format(RecursosArticulos.ArticulosDameImagenes.Historico, p_gaart_cod));

                    // Any value outside the four handled cases throws rather than being read as
                    // success.
                    default:
                        throw new NotSupportedException();
                }

            }).Select(p => new IArticulosDameImagenes.Imagen(p.Url, p.Descripcion, p.Observacion)).ToArray();
        }
    }
}

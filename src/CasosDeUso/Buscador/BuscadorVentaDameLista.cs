/*
 * Runs a free-text search over the sales index of one company, choosing the index by the
 * requesting user's culture. The company check and the culture lookup share one unit-of-work call;
 * the index is then fetched from IProveedorBuscador and searched outside it. A missing index
 * becomes a NoExisteException naming the company and culture. Query text the parser rejects
 * becomes a ParametrosIncorrectosException.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Buscador;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Lucene.Net.QueryParsers.Classic;
using Microsoft.Extensions.DependencyInjection;

using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.Buscador.BuscadorVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Buscador
{
    /// <summary>
    /// Searches the sales index of the company in the language of the user that asks.
    /// </summary>
    [CasoDeUso(typeof(IBuscadorVentaDameLista), ServiceLifetime.Scoped)]
    public class BuscadorVentaDameLista : IBuscadorVentaDameLista
    {
        private readonly IProveedorBuscador proveedorBuscador;
        private readonly IRepositorioDeUsuarios repositorioUsuarios;
        private readonly IVerificaciones verificaciones;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        public BuscadorVentaDameLista(IProveedorBuscador p_proveedorBuscador, IRepositorioDeUsuarios p_repositorioUsuarios, IVerificaciones p_verificaciones, IUnidadDeTrabajo p_unidadDeTrabajo, UsuarioDePeticion p_usuario)
        {
            this.proveedorBuscador = p_proveedorBuscador;
            this.repositorioUsuarios = p_repositorioUsuarios;
            this.verificaciones = p_verificaciones;
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.usuario = p_usuario;
        }

        public IBuscadorVentaDameLista.BuscadorVenta[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_texto, int? p_pagina, int? p_elementos)
        {
            var v_cultura = unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // The user is looked up by the request email, and only its Culture_info is kept to
                // pick the index.
                return repositorioUsuarios.DameUsuario(usuario.Email.ToString()!).Culture_info;
            });

            IBuscador v_indice;
            try
            {
                // The provider's KeyNotFoundException and ArgumentNullException are both read as
                // "no index for this company and culture"; other exceptions pass through.
                v_indice = proveedorBuscador.DameIndice(p_empgrupo_cod, p_emp_cod, v_cultura);
            }
            catch (Exception v_excepcion) when (v_excepcion is KeyNotFoundException or ArgumentNullException)
            {
                throw new NoExisteException(IndiceNoExiste.Sustituye(p_emp_cod, v_cultura));
            }

            try
            {
                // ToArray runs the search inside the try, so a ParseException raised while
                // enumerating the results is caught too.
                return v_indice.Busca(p_texto, p_pagina, p_elementos)
                    .Select(p => new IBuscadorVentaDameLista.BuscadorVenta(p.Codigo, p.Nombre, p.Detalle, p.Imagen, p.VistaPrevia))
                    .ToArray();
            }
            catch (ParseException v_excepcion)
            {
                // The caller's text goes into the message; the parser's own message is not used.
                throw new ParametrosIncorrectosException(TextoIncorrecto.Sustituye(p_texto));
            }
        }
    }
}

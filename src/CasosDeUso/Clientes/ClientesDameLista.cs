/*
 * Returns one page of a company's clients, filtered and ordered as requested, together with the
 * page links the repository computed. The company check and the query share one call to the unit
 * of work's Ejecuta, with the check running first. Each repository client is mapped into the
 * result type only after that call has returned. MapeaCliente does the same field-by-field copy as
 * the single-client cases, but into this contract's nested ResultadosCliente type.
 */
using System.Linq;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IClientesDameLista), ServiceLifetime.Scoped)]
    public class ClientesDameLista : IClientesDameLista
    {
        private readonly IRepositorioDeClientes repositorio;
        /// <summary>
        /// Used only for VerificaEmpresa; unlike the single-client cases, access here is checked
        /// per company rather than per client.
        /// </summary>
        private readonly IVerificaciones verificaciones;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        public ClientesDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes p_repositorio, UsuarioDePeticion p_usuario, IVerificaciones p_verificaciones)
        {
            unidadDeTrabajo = p_unidadDeTrabajo;
            repositorio = p_repositorio;
            usuario = p_usuario;
            verificaciones = p_verificaciones;
        }

        /// <summary>
        /// p_pagina and p_elementos are nullable and go to the repository unchanged.
        /// </summary>
        public IClientesDameLista.Resultados Ejecuta(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos)
        {
            var lista = unidadDeTrabajo.Ejecuta(() =>
            {
                // Called before DameLista within the same lambda, so if it throws, the query never
                // runs.
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
                // The filters, the order, the paging values and the request user's Usrnom_cod,
                // Perfil and Xxx_cod are all passed through as given.
                return repositorio.DameLista(p_empgrupo_cod, p_emp_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod, p_filtros, p_orden, p_pagina, p_elementos);
            });

            // ToArray runs the mapping at once, so an empty Elementos gives an empty array rather
            // than null.
            var resultado = lista.Elementos.Select(MapeaCliente).ToArray();
            // The four page links are copied unchanged from the repository's list; this method
            // adds no paging logic of its own.
            return new IClientesDameLista.Resultados(
                resultado,
                lista.PaginaPrimera,
                lista.PaginaAnterior,
                lista.PaginaSiguiente,
                lista.PaginaUltima);
        }

        /// <summary>
        /// Used as the method group in Select. Each client's condition is built first as the last
        /// constructor argument, and every field, including Ggclipr_cod, comes from the record.
        /// </summary>
        private static IClientesDameLista.Resultados.ResultadosCliente MapeaCliente(IRepositorioDeClientes.Cliente p_cliente)
        {
            var condi = new IClientesDameLista.Resultados.ResultadosCliente.Condicion(
                p_cliente.Rsoccondi.Descrip,
                p_cliente.Rsoccondi.Fpago_cod,
                p_cliente.Rsoccondi.Fpago_des,
                p_cliente.Rsoccondi.Diapag1,
                p_cliente.Rsoccondi.Diapag2,
                p_cliente.Rsoccondi.Diapag3,
                p_cliente.Rsoccondi.Diapag4,
                p_cliente.Rsoccondi.Fin_mes_sn);

            return new IClientesDameLista.Resultados.ResultadosCliente(
                p_cliente.Ggclipr_cod,
                p_cliente.Ggclipr_nom,
                p_cliente.Rsocial_cod,
                p_cliente.Rsocial_nom,
                p_cliente.Nombre_registro,
                p_cliente.Ggestado_cod,
                p_cliente.Ggestado_des,
                p_cliente.Web,
                p_cliente.F_ult_ope,
                p_cliente.Ggmenvio_cod,
                p_cliente.Ggmenvio_des,
                p_cliente.Gvagente_cod,
                p_cliente.Gvagente_nom,
                p_cliente.Ggclipr_fac,
                p_cliente.Ggclipr_fac_nom,
                p_cliente.Monedas_cod,
                p_cliente.Monedas_des,
                p_cliente.Monedas_tarif_cod,
                p_cliente.Monedas_tarif_des,
                p_cliente.Monedas_tarif_iso,
                p_cliente.Idiomas_cod,
                p_cliente.Idiomas_des,
                p_cliente.Central_cod,
                p_cliente.Central_des,
                p_cliente.Emp_master,
                p_cliente.Emp_master_des,
                p_cliente.Rsocdir_cod,
                p_cliente.Rsocdir_nom,
                p_cliente.Dir,
                p_cliente.Cod_postal,
                p_cliente.Poblac_cod,
                p_cliente.Poblac_nom,
                p_cliente.Provi_cod,
                p_cliente.Provi_nom,
                p_cliente.Paises_cod,
                p_cliente.Paises_nom,
                p_cliente.Telefonos,
                p_cliente.Email,
                p_cliente.Telefax,
                p_cliente.Rsoccondi_def,
                condi);
        }
    }
}

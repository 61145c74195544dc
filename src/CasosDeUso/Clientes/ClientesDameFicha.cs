/*
 * Returns the full record of one client after checking it against the company group, all within a
 * single call to the unit of work's Ejecuta. On an Ok result it reads the client for the request
 * user and maps it, with its nested payment condition, into IClientesDameFicha.Cliente. A missing
 * client or a forbidden company raises a domain exception with a formatted resource message.
 * Nothing is written; the flow matches the update case without the patch step.
 */
using System;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IClientesDameFicha), ServiceLifetime.Scoped)]
    public class ClientesDameFicha : IClientesDameFicha
    {
        private readonly IRepositorioDeClientes repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        /// <summary>
        /// Request user whose Usrnom_cod, Perfil and Xxx_cod are passed to DameCliente.
        /// </summary>
        private readonly UsuarioDePeticion usuario;

        public ClientesDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio, UsuarioDePeticion usuario)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.usuario = usuario;
        }

        /// <summary>
        /// The result is either a mapped client or null; the error cases are exceptions thrown
        /// inside the lambda.
        /// </summary>
        public IClientesDameFicha.Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
        {
            return this.unidadDeTrabajo.Ejecuta(() =>
            {
                // Access is checked on the group and client codes only; p_emp_cod is used just for
                // the read.
                var acceso = repositorio.VerificaClienteCompleto(p_empgrupo_cod, p_ggclipr_cod);

                switch (acceso)
                {
                    case IRepositorioDeClientes.VerificacionCliente.Ok:

                        var cliente = repositorio.DameCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, usuario.Usrnom_cod, usuario.Perfil, usuario.Xxx_cod);
                        // Even after an Ok check the read can yield null. The case then returns
                        // null instead of throwing NoExisteException, so callers must handle both
                        // outcomes.
                        if (cliente == null)
                            return null;

                        // The condition is built first because it is the last constructor
                        // argument, and each of its fields is copied unchanged.
                        var condi = new IClientesDameFicha.Cliente.Condicion(
                            cliente.Rsoccondi.Descrip,
                            cliente.Rsoccondi.Fpago_cod,
                            cliente.Rsoccondi.Fpago_des,
                            cliente.Rsoccondi.Diapag1,
                            cliente.Rsoccondi.Diapag2,
                            cliente.Rsoccondi.Diapag3,
                            cliente.Rsoccondi.Diapag4,
                            cliente.Rsoccondi.Fin_mes_sn);

                        // The code comes from the record's Ggclipr_cod, which DameCliente fetched
                        // using p_ggclipr_cod.
                        return new IClientesDameFicha.Cliente(
                            cliente.Ggclipr_cod,
                            cliente.Ggclipr_nom,
                            cliente.Rsocial_cod,
                            cliente.Rsocial_nom,
                            cliente.Nombre_registro,
                            cliente.Ggestado_cod,
                            cliente.Ggestado_des,
                            cliente.Web,
                            cliente.F_ult_ope,
                            cliente.Ggmenvio_cod,
                            cliente.Ggmenvio_des,
                            cliente.Gvagente_cod,
                            cliente.Gvagente_nom,
                            cliente.Ggclipr_fac,
                            cliente.Ggclipr_fac_nom,
                            cliente.Monedas_cod,
                            cliente.Monedas_des,
                            cliente.Monedas_tarif_cod,
                            cliente.Monedas_tarif_des,
                            cliente.Monedas_tarif_iso,
                            cliente.Idiomas_cod,
                            cliente.Idiomas_des,
                            cliente.Central_cod,
                            cliente.Central_des,
                            cliente.Emp_master,
                            cliente.Emp_master_des,
                            cliente.Rsocdir_cod,
                            cliente.Rsocdir_nom,
                            cliente.Dir,
                            cliente.Cod_postal,
                            cliente.Poblac_cod,
                            cliente.Poblac_nom,
                            cliente.Provi_cod,
                            cliente.Provi_nom,
                            cliente.Paises_cod,
                            cliente.Paises_nom,
                            cliente.Telefonos,
                            cliente.Email,
                            cliente.Telefax,
                            cliente.Rsoccondi_def,
                            condi);

                    case IRepositorioDeClientes.VerificacionCliente.ClienteNoExiste:
                        // The requested code fills the resource format, so the message names the
                        // client that was asked for.
                        throw new NoExisteException(string.Format(Recursos.CasosDeUso.Clientes.ClientesDameFicha.NoExiste, p_ggclipr_cod));

                    case IRepositorioDeClientes.VerificacionCliente.EmpresaNoPermitida:

                        // NoPermitidoException marks a client whose company is not allowed, as
                        // opposed to NoExisteException for an unknown client.
                        throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.Clientes.ClientesDameFicha.NoPermitido, p_ggclipr_cod));

                    default:
                        // Any other verification result has no mapping and fails with
                        // NotSupportedException, so a new enum member needs its own case here.
                        throw new NotSupportedException();
                }
            });
        }
    }
}

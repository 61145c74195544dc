/*
 * Creates a client from the given name, rsocial code and name, web, currency and language codes,
 * then reads it back and maps it to the use case's result type. Creation and the read both run
 * inside one call to the unit of work's Ejecuta, and MapeaCliente runs only after that call
 * returns. Unlike the update and detail cases, no access check is made before creating.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Clientes
{
    [CasoDeUso(typeof(IClientesCrea), ServiceLifetime.Scoped)]
    public class ClientesCrea : IClientesCrea
    {
        private readonly IRepositorioDeClientes repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        public ClientesCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeClientes repositorio, UsuarioDePeticion usuario)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = repositorio;
            this.usuario = usuario;
        }

        /// <summary>
        /// The returned client carries the code assigned by Crea, since the caller supplies no
        /// client code.
        /// </summary>
        public IClientesCrea.Cliente Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggclipr_nom, string p_rsocial_cod, string p_rsocial_nom, string p_web, string p_monedas_cod, string p_idiomas_cod)
        {
            return MapeaCliente(unidadDeTrabajo.Ejecuta(() =>
            {
                // Crea returns the new client's code, which is the only link between the insert
                // and the read that follows.
                var ggclipr_cod = this.repositorio.Crea(p_empgrupo_cod, p_emp_cod, p_ggclipr_nom, p_rsocial_cod, p_rsocial_nom, p_web, p_monedas_cod, p_idiomas_cod);

                // The read uses the request user's Usrnom_cod, Perfil and Xxx_cod, so the result
                // is the record DameCliente yields for that user.
                return this.repositorio.DameCliente(p_empgrupo_cod, p_emp_cod, ggclipr_cod, this.usuario.Usrnom_cod, this.usuario.Perfil, this.usuario.Xxx_cod);
            }));
        }

        /// <summary>
        /// Static because it uses nothing but its argument. The payment condition is built first
        /// because it is the last argument of the client constructor.
        /// </summary>
        private static IClientesCrea.Cliente MapeaCliente(IRepositorioDeClientes.Cliente p_cliente)
        {
            var condi = new IClientesCrea.Cliente.Condicion(
                p_cliente.Rsoccondi.Descrip,
                p_cliente.Rsoccondi.Fpago_cod,
                p_cliente.Rsoccondi.Fpago_des,
                p_cliente.Rsoccondi.Diapag1,
                p_cliente.Rsoccondi.Diapag2,
                p_cliente.Rsoccondi.Diapag3,
                p_cliente.Rsoccondi.Diapag4,
                p_cliente.Rsoccondi.Fin_mes_sn);

            // Here the code is taken from the reread record's Ggclipr_cod, which DameCliente
            // fetched using the code Crea returned.
            return new IClientesCrea.Cliente(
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

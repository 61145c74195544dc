/*
 * Returns one item of a user's cart as an IItemsCarritoDameFicha.Item. Only the cart's owner may
 * read it: the request user's Id is compared with the hash of p_id before anything else. The
 * company check and the repository read then run in a single unit of work. A missing item becomes
 * NoExisteException instead of a null result.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Modelos;
using Microsoft.Extensions.DependencyInjection;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos
{
    [CasoDeUso(typeof(IItemsCarritoDameFicha), ServiceLifetime.Scoped)]
    public class ItemsCarritoDameFicha : IItemsCarritoDameFicha
    {
        private readonly IRepositorioDeCarritos repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;
        private readonly IVerificaciones verificaciones;

        public ItemsCarritoDameFicha(
            IUnidadDeTrabajo p_unidadDeTrabajo,
            IRepositorioDeCarritos p_repositorio,
            UsuarioDePeticion p_usuario,
            IVerificaciones p_verificaciones)
        {
            this.unidadDeTrabajo = p_unidadDeTrabajo;
            this.repositorio = p_repositorio;
            this.usuario = p_usuario;
            this.verificaciones = p_verificaciones;
        }

        public IItemsCarritoDameFicha.Item Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item)
        {
            // Checked first, so a request for another user's cart throws NoPermitidoException
            // without opening a unit of work or touching the repository.
            if (usuario.Id != p_id.Hash)
            {
                throw new NoPermitidoException();
            }

            IRepositorioDeCarritos.Item? item = unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                return repositorio.DameFichaItem(p_empgrupo_cod, p_emp_cod, p_id, p_n_item);
            });

            // The null test runs after the unit of work returns, so a missing item is reported
            // only once the company check has passed.
            if (item == null)
            {
                throw new NoExisteException();
            }

            // Fields are passed by position, so their order must match the Item constructor; all
            // fifteen repository fields are copied unchanged.
            return new(
                item.N_item,
                item.Gaart_cod,
                item.Gaart_des,
                item.Descrip,
                item.C_uni1,
                item.Gaunitip_uni1,
                item.Gaunitip_uni1_des,
                item.Pr_precio,
                item.Pj_dtomed,
                item.Importe,
                item.F_entrprev,
                item.Pr_neto,
                item.Monedas_cod,
                item.Monedas_des,
                item.Monedas_iso
            );
        }
    }
}

/*
 * Applies a list of JSON Patch operations to one item of the caller's cart and returns the item as
 * stored afterwards. The steps run in a fixed order: owner check, company check in its own unit of
 * work, rejection of a zero /c_uni1, then the update and the re-read together in a second unit of
 * work. The returned Item has eleven fields and leaves out Pr_neto and the currency fields that
 * the single-item lookup returns.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos
{
    [CasoDeUso(typeof(IItemsCarritoModifica), ServiceLifetime.Scoped)]
    public class ItemsCarritoModifica : IItemsCarritoModifica
    {
        private readonly IRepositorioDeCarritos repositorio;
        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;
        private readonly IVerificaciones verificaciones;

        public ItemsCarritoModifica(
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

        public IItemsCarritoModifica.Item Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item, JsonPatchOperacion[] p_peticion)
        {
            if (usuario.Id != p_id.Hash)
            {
                throw new NoPermitidoException();
            }

            // Because this is a separate unit of work, a company failure is raised before the
            // patch is inspected at all.
            unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);
            });

            // Example: a patch setting /c_uni1 to 0 throws NoPermitidoException. If Item3 is null,
            // the lifted comparison with 0M is false and the request continues.
            if (JsonPatch.Extrae<decimal?>(p_peticion, "/c_uni1").Item3 == 0M)
            {
                throw new NoPermitidoException();
            }

            IRepositorioDeCarritos.Item item = unidadDeTrabajo.Ejecuta(() =>
            {
                // Reading the item back right after the update, in the same unit of work, makes
                // the response reflect the patched row.
                repositorio.ActualizaItemCarrito(p_empgrupo_cod, p_emp_cod, p_id, p_n_item, p_peticion);

                return repositorio.DameFichaItem(p_empgrupo_cod, p_emp_cod, p_id, p_n_item);
            });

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
                item.F_entrprev
            );
        }
    }
}

/*
 * Deletes one item from the caller's cart. The request user's Id must equal the hash of p_id, or
 * NoPermitidoException is thrown before any database work. The company check and the delete then
 * run together in one unit of work, so the delete is reached only if VerificaEmpresa returns
 * without throwing.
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
using System.Diagnostics.CodeAnalysis;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Carritos
{
    [CasoDeUso(typeof(IItemsCarritoElimina), ServiceLifetime.Scoped)]
    public class ItemsCarritoElimina : IItemsCarritoElimina
    {
        private readonly IRepositorioDeCarritos repositorio;
        private readonly IVerificaciones verificaciones;

        private readonly IUnidadDeTrabajo unidadDeTrabajo;
        private readonly UsuarioDePeticion usuario;

        public ItemsCarritoElimina(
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

        public void Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, int p_n_item)
        {
            if (usuario.Id != p_id.Hash)
            {
                throw new NoPermitidoException();
            }

            unidadDeTrabajo.Ejecuta(() =>
            {
                verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                // Nothing is returned or read back, so the caller learns the outcome only from
                // whether an exception is thrown.
                repositorio.BorraItemCarrito(p_empgrupo_cod, p_emp_cod, p_id, p_n_item);
            });
        }
    }
}

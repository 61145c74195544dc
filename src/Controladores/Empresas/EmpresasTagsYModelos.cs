/*
 * Declares the response item for the company list and the extension methods that build it from the
 * use-case Empresa record. Both methods on Extensiones forward to the static converter, which
 * returns null for a null record and otherwise copies the four fields unchanged.
 */
using System.Runtime.Serialization;
using Dalrazo.Api;
using Dalrazo.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Empresas
{
    [DataContract(Name = "EmpresasDameListaOkEmpresa")]
    public class EmpresasDameListaOkEmpresa
    {
        #region Propiedades

        /// <summary>
        /// Required makes the group and company codes mandatory when DataAnnotations validation
        /// runs; the two name properties carry no such mark.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string             Empgrupo_cod            { get; init; }
        public string             Empgrupo_nombre         { get; init; }
        [System.ComponentModel.DataAnnotations.Required]
        public string             Emp_cod                 { get; init; }
        public string             Emp_nombre              { get; init; }

        #endregion Propiedades

        public EmpresasDameListaOkEmpresa(
            string   p_empgrupo_cod,
            string   p_empgrupo_nombre,
            string   p_emp_cod,
            string   p_emp_nombre
        )
        {
            Empgrupo_cod         = p_empgrupo_cod;
            Empgrupo_nombre      = p_empgrupo_nombre;
            Emp_cod              = p_emp_cod;
            Emp_nombre           = p_emp_nombre;
        }

        #region Conversores de modelo

        /// <summary>
        /// A null input returns null; otherwise each of the four values is passed unchanged by
        /// named argument.
        /// </summary>
        public static EmpresasDameListaOkEmpresa? AModeloDeRespuesta
        (
            Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista.Empresa? p_valor
        )
        {
            if (p_valor != null)
            {
                return new EmpresasDameListaOkEmpresa
                (
                    p_empgrupo_cod:         p_valor.Empgrupo_cod,
                    p_empgrupo_nombre:      p_valor.Empgrupo_nombre,
                    p_emp_cod:              p_valor.Emp_cod,
                    p_emp_nombre:           p_valor.Emp_nombre
                );
            }
            return null;
        }

        public static EmpresasDameListaOkEmpresa? DeModeloDeCasoDeUso
        (
            Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista.Empresa? p_valor
        )
        {
            return AModeloDeRespuesta(p_valor);
        }

        #endregion
    }

    /// <summary>
    /// Extension wrappers let a use-case Empresa be mapped with a method call, as the controller's
    /// Select does with ModeloDeRespuesta; the two methods are identical and accept a null
    /// receiver.
    /// </summary>
    public static class Extensiones
    {
        public static EmpresasDameListaOkEmpresa? AModeloDeRespuesta(this Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista.Empresa? p_valor)
        {
            return EmpresasDameListaOkEmpresa.AModeloDeRespuesta(p_valor);
        }

        public static EmpresasDameListaOkEmpresa? ModeloDeRespuesta(this Api.Abstracciones.B2B.CasosDeUso.Empresas.IEmpresasDameLista.Empresa? p_valor)
        {
            return EmpresasDameListaOkEmpresa.AModeloDeRespuesta(p_valor);
        }
    }
}

/*
 * Contract taking no group or company codes. The result wraps the users, each an administrator or
 * an agent-or-customer record behind the empty IUsuario marker, together with the paging numbers.
 */
using Dalrazo.Filtros;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

/// <summary>One page of the platform's users, each in the shape of its profile.</summary>
public interface IUsuariosDameLista
{
    Resultados Ejecuta(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    public interface IUsuario;

    public record UsuarioAdministrador(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, string Xxx_cod) : IUsuario;

    public record UsuarioAgenteOCliente(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, int? Xxx_cod) : IUsuario;

    /// <summary>
    /// All four navigation page numbers are nullable, so a caller must handle any of them being
    /// absent.
    /// </summary>
    public record Resultados(IUsuario[] Resultado, int? Pagina_primera, int? Pagina_anterior, int? Pagina_siguiente, int? Pagina_ultima);
}

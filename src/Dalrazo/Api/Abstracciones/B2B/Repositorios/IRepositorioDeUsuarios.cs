using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The users of the web platform, by e-mail, within an application ("B2B").</summary>
public partial interface IRepositorioDeUsuarios
{
    ListadoPaginado<Usuario> DameLista(Condicion? p_filtros, Ordenacion? p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The user of the e-mail; null when there is none.</summary>
    Usuario? DameUsuario(string p_email);

    Usuario? DameUsuario(Email p_email) => DameUsuario(p_email.ToString());

    /// <summary>The users of a profile whose code is the customer's (e.g. "C" and a customer).</summary>
    IEnumerable<Usuario> DameListaUsuariosXCliente(string p_tip_user, int p_ggclipr_cod);

    /// <summary>Creates the user; the agent, customer or supplier code or the ERP user, by profile.</summary>
    void CreaUsuario(string p_email, string p_aplicacion, string p_empgrupo_cod, string p_emp_cod, string p_tip_user, int? p_xxx_cod, string? p_usrnom_cod);

    void ActualizaUsuario(string p_email, string p_aplicacion, JsonPatchOperacion[] p_operaciones);

    /// <summary>As ActualizaUsuario, limited to what users may change of their own record.</summary>
    void ActualizaYo(string p_email, string p_aplicacion, JsonPatchOperacion[] p_operaciones);

    void BorraUsuario(string p_email, string p_aplicacion);

    public record Usuario(string Email, string Tip_user, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Culture_info, int? Xxx_cod, string? Usrnom_cod);
}

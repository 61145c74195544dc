namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeUsuarios
{
    /// <summary>The user of the e-mail; Culture_info is the culture of its company in its language.</summary>
    Usuario DameUsuario(string p_email);

    public record Usuario(string Email, string Nombre, string Tip_user, string Usrnom_cod, string Xxx_cod, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Culture_info);
}

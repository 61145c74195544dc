// Stand-in of the data layer: the users of the web platform, with their company and language.
using System.Globalization;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeUsuarios(ContextoSPYROVA p_bd) : IRepositorioDeUsuarios
{
    /// <summary>Culture_info: the culture of the user's company in the user's language, if it sells in it.</summary>
    public IRepositorioDeUsuarios.Usuario DameUsuario(string p_email)
    {
        var u = p_bd.Tabla<Usuario>("usuarios").FirstOrDefault(u => string.Equals(u.Email, p_email, StringComparison.OrdinalIgnoreCase));
        if (u is null)
            return null!;
        var empresa = p_bd.Tabla<Empresa>("empresas").FirstOrDefault(e => e.Empgrupo_cod == u.Empgrupo_cod && e.Emp_cod == u.Emp_cod);
        var idioma = p_bd.Tabla<IRepositorioDeIdiomas.Idioma>("idiomas").FirstOrDefault(i => i.Cod == u.Idiomas_cod);
        var cultura = empresa?.Culturas.FirstOrDefault(c => string.Equals(new CultureInfo(c).TwoLetterISOLanguageName, u.Idiomas_cod, StringComparison.OrdinalIgnoreCase));
        return new IRepositorioDeUsuarios.Usuario(u.Email, u.Nombre, u.Tip_user, u.Usrnom_cod, u.Xxx_cod, u.Empgrupo_cod, empresa?.Empgrupo_nom, u.Emp_cod, empresa?.Emp_nom, u.Idiomas_cod, idioma?.Descrip, cultura);
    }
}

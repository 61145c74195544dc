// Stand-in for the platform's value types (Dalrazo.Modelos).
using System.Text;
using System.Text.Json.Serialization;

namespace Dalrazo.Modelos;

/// <summary>An e-mail address.</summary>
public record Email(string Value)
{
    public static explicit operator Email(string p_valor) => new(p_valor);

    public override string ToString() => Value;
}

/// <summary>A user's id: a reversible, deterministic encoding (base64url) of the e-mail.</summary>
public class IdUsuario
{
    public string Hash { get; }

    public IdUsuario(string p_hash) => Hash = p_hash;

    /// <summary>The e-mail the hash encodes; a hash that encodes none gives an empty e-mail, which
    /// no user has.</summary>
    public Email Email
    {
        get
        {
            var bytes = new byte[Hash.Length];
            return new(Convert.TryFromBase64String(Rellena(Hash.Replace('-', '+').Replace('_', '/')), bytes, out var n) ? Encoding.UTF8.GetString(bytes, 0, n) : "");
        }
    }

    public static IdUsuario CreaParaEmail(string p_email) =>
        new(Convert.ToBase64String(Encoding.UTF8.GetBytes(p_email.Trim().ToLowerInvariant())).TrimEnd('=').Replace('+', '-').Replace('/', '_'));

    public static IdUsuario CreaParaEmail(Email p_email) => CreaParaEmail(p_email.Value);

    public static explicit operator IdUsuario(string p_hash) => new(p_hash);

    public override string ToString() => Hash;

    public override bool Equals(object? obj) => obj is IdUsuario otro && otro.Hash == Hash;

    public override int GetHashCode() => Hash.GetHashCode();

    private static string Rellena(string s) => s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
}

/*
 * Stores OAuth2 tokens for the QUASALIX REST layer in the AuthTokens table of the EF
 * ServiceCoreContext. A token is identified by its Identity, Usage and Sandbox flag. Each method
 * opens its own context and disposes it before returning. Reads convert entities to
 * PersistableToken, and SaveToken inserts a new row or updates a matching one.
 */
using Pegasus.QUASALIXRestInterfaces;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.EF;

namespace Pegasus.Opera3SE.InternalCommands
{
  public class HostStorage : Pegasus.QUASALIXRestInterfaces.IHostStorage
  {
    public bool DeleteToken(string identity, string usage, bool useSandbox)
    {
      using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
      {
        // If several rows share the same identity, usage and sandbox values, only the first one
        // found is removed.
        var token = ctx.AuthTokens.FirstOrDefault(t => t.Identity == identity && t.Usage == usage && t.Sandbox == useSandbox);

        if (token != null)
        {
          ctx.AuthTokens.Remove(token);
          ctx.SaveChanges();

          return true;
        }

        // Returns false, with nothing saved, when no row matches.
        return false;
      }
    }

    public IToken GetToken(string identity, string usage, bool useSandbox)
    {
      using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
      {
        var token = ctx.AuthTokens.FirstOrDefault(t => t.Identity == identity && t.Usage == usage && t.Sandbox == useSandbox);

        if (token != null)
        {
          // The result is a new PersistableToken built from the entity's values, not the tracked
          // entity itself.
          return ConvertToIToken(token);
        }

        return null;
      }
    }

    public List<IToken> ListTokens(string identity, string usage, bool useSandbox)
    {
      using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
      {
        // A null identity or usage acts as a wildcard, but Sandbox must always match. For example,
        // ListTokens(null, "u", false) returns every non-sandbox token whose Usage is "u".
        // AsEnumerable moves the conversion into memory, because LINQ to Entities cannot translate
        // ConvertToIToken into SQL.
        return ctx.AuthTokens
          .Where(pt =>
            (pt.Identity == identity || identity == null)
            && (pt.Usage == usage || usage == null)
            && pt.Sandbox == useSandbox)
          .AsEnumerable()
          .Select(t => ConvertToIToken(t))
          .ToList();
      }
    }

    public bool SaveToken(IToken token)
    {
      using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
      {
        var existing = ctx.AuthTokens
          .FirstOrDefault(t => t.Identity == token.Identity && t.Usage == token.Usage && t.Sandbox == token.ForSandbox);

        // The check is captured before existing is reassigned, because after the update call it is
        // never null.
        bool isNew = existing == null;

        // For an existing row, this changes the tracked entity in place, so SaveChanges writes the
        // update without an Add.
        existing = UpdateAuthTokenFromIToken(existing, token);

        if (isNew)
        {
          ctx.AuthTokens.Add(existing);
        }

        ctx.SaveChanges();
      }

      // Always returns true. Any database failure surfaces as an exception from SaveChanges rather
      // than as false.
      return true;
    }

    private IToken ConvertToIToken(Pegasus.Opera3SE.EF.AuthToken source)
    {
      return new PersistableToken
      {
        Identity = source.Identity,
        Usage = source.Usage,
        ForSandbox = source.Sandbox,
        AccessToken = source.AccessToken,
        RefreshToken = source.RefreshToken,
        ExpiresIn = source.ExpiresIn,
        IssuedAt = source.IssuedAt,
        RefreshedAt = source.RefreshedAt,
        TokenType = source.TokenType,
        Scope = source.Scope
      };
    }

    private EF.AuthToken UpdateAuthTokenFromIToken(EF.AuthToken target, IToken source)
    {
      if (target == null)
      {
        // The key fields are set only when a new entity is created. An existing row already
        // matches them, so they are left untouched.
        target = new EF.AuthToken
        {
          Identity = source.Identity,
          Usage = source.Usage,
          Sandbox = source.ForSandbox
        };
      }

      target.AccessToken = source.AccessToken;
      target.RefreshToken = source.RefreshToken;
      // ExpiresIn is converted with an explicit int cast when it is copied onto the entity.
      target.ExpiresIn = (int)source.ExpiresIn;
      target.IssuedAt = source.IssuedAt;
      target.RefreshedAt = source.RefreshedAt;
      target.TokenType = source.TokenType;
      target.Scope = source.Scope;

      return target;
    }
  }
}

/*
 * Copies chosen column values from one SystemVatSubmission onto another. A request is made from
 * the source entity, can be narrowed with WithFields and ExceptFields, and is then applied by Into
 * on an existing target or by AsSystemVatSubmission on a new one. Each request holds its own
 * include and exclude lists, and Into reads them once per field. An exclusion always wins, and an
 * empty include list means every field is eligible. RecordId, RecordCreationDate and
 * RecordLastModifiedDate are never copied, so the target keeps its own values for these.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  /// <summary>
  /// Provides a way to replicate the Property values of this entity object to specified fields or columns to a new instance.
  /// </summary>
  public partial class SystemVatSubmission
  {
    /// <summary>
    /// Holds the source entity and the two field filters. WithFields and ExceptFields return the
    /// same instance, so calls can be chained before Into or AsSystemVatSubmission.
    /// </summary>
    public class SystemVatSubmissionCopyRecordRequest 
    {
      private SystemVatSubmission ParentEntity { get; set; }
      private SystemVatSubmission TemplateSalesAccount { get; set; }

      /// <summary>
      /// While this list is empty, every field not in ExcludedFields is copied. The list starts
      /// empty, so a request with no WithFields call copies all fields.
      /// </summary>
      private List<Fields> IncludedFields { get; set; } = new List<Fields>();
      private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public SystemVatSubmissionCopyRecordRequest(SystemVatSubmission entity)
      {
        ParentEntity = entity;
      }

      /// <summary>
      /// Replaces any earlier include list instead of adding to it, so only the last WithFields
      /// call counts. The required first parameter means the list is never empty after the call.
      /// Order and duplicates do not matter, because Into only uses Contains.
      /// </summary>
      public SystemVatSubmissionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
      {
        IncludedFields = fields.ToList();
        IncludedFields.Add(field);

        return this;
      }

      /// <summary>
      /// Also replaces the earlier list. Exclusion beats inclusion: WithFields(CommBox1,
      /// CommBox2).ExceptFields(CommBox2) copies only CommBox1.
      /// </summary>
      public SystemVatSubmissionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
      {
        ExcludedFields = fields.ToList();
        ExcludedFields.Add(field);

        return this;
      }

      /// <summary>
      /// Copies each field in turn, and each uses the same test: not excluded, and either no
      /// include list or listed in it. Fields that fail the test are left as they were on the
      /// target. The target is written to only when a field passes, so it must not be null whenever
      /// at least one field is selected.
      /// </summary>
      public void Into(SystemVatSubmission template)
      {
        // Worked case: with IncludedFields = [SubmBox1] and ExcludedFields empty, AasBalance is
        // not excluded, but the include list has one entry and does not contain it, so it is
        // skipped.
        if (!ExcludedFields.Contains(Fields.AasBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AasBalance)))
        {
          template.AasBalance = ParentEntity.AasBalance;
        }

        if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
        {
          template.AmendmentDate = ParentEntity.AmendmentDate;
        }

        if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
        {
          template.AmendmentTime = ParentEntity.AmendmentTime;
        }

        if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
        {
          template.AmendmentUser = ParentEntity.AmendmentUser;
        }

        if (!ExcludedFields.Contains(Fields.CommBox1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox1)))
        {
          template.CommBox1 = ParentEntity.CommBox1;
        }

        if (!ExcludedFields.Contains(Fields.CommBox2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox2)))
        {
          template.CommBox2 = ParentEntity.CommBox2;
        }

        if (!ExcludedFields.Contains(Fields.CommBox4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox4)))
        {
          template.CommBox4 = ParentEntity.CommBox4;
        }

        if (!ExcludedFields.Contains(Fields.CommBox6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox6)))
        {
          template.CommBox6 = ParentEntity.CommBox6;
        }

        if (!ExcludedFields.Contains(Fields.CommBox7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox7)))
        {
          template.CommBox7 = ParentEntity.CommBox7;
        }

        if (!ExcludedFields.Contains(Fields.CommBox8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox8)))
        {
          template.CommBox8 = ParentEntity.CommBox8;
        }

        if (!ExcludedFields.Contains(Fields.CommBox9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommBox9)))
        {
          template.CommBox9 = ParentEntity.CommBox9;
        }

        // Creation and amendment date, time and user are copied like any other field. A copy
        // therefore carries the source's audit values unless these fields are excluded.
        if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
        {
          template.CreationDate = ParentEntity.CreationDate;
        }

        if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
        {
          template.CreationTime = ParentEntity.CreationTime;
        }

        if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
        {
          template.CreationUser = ParentEntity.CreationUser;
        }

        if (!ExcludedFields.Contains(Fields.GovernmentResponse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GovernmentResponse)))
        {
          template.GovernmentResponse = ParentEntity.GovernmentResponse;
        }

        if (!ExcludedFields.Contains(Fields.GroupConsolidation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupConsolidation)))
        {
          template.GroupConsolidation = ParentEntity.GroupConsolidation;
        }

        if (!ExcludedFields.Contains(Fields.MtdSubmission) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MtdSubmission)))
        {
          template.MtdSubmission = ParentEntity.MtdSubmission;
        }

        if (!ExcludedFields.Contains(Fields.Notes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Notes)))
        {
          template.Notes = ParentEntity.Notes;
        }

        if (!ExcludedFields.Contains(Fields.PeriodEndedDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodEndedDate)))
        {
          template.PeriodEndedDate = ParentEntity.PeriodEndedDate;
        }

        if (!ExcludedFields.Contains(Fields.RecordOrigin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordOrigin)))
        {
          template.RecordOrigin = ParentEntity.RecordOrigin;
        }

        // The raw status number is copied. A source with RecordStatus 2 (Deleted) produces a
        // deleted copy unless RecordStatus is excluded.
        if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
        {
          template.RecordStatus = ParentEntity.RecordStatus;
        }

        if (!ExcludedFields.Contains(Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany)))
        {
          template.SourceCompany = ParentEntity.SourceCompany;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox1)))
        {
          template.SubmBox1 = ParentEntity.SubmBox1;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox2)))
        {
          template.SubmBox2 = ParentEntity.SubmBox2;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox4)))
        {
          template.SubmBox4 = ParentEntity.SubmBox4;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox6)))
        {
          template.SubmBox6 = ParentEntity.SubmBox6;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox7)))
        {
          template.SubmBox7 = ParentEntity.SubmBox7;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox8)))
        {
          template.SubmBox8 = ParentEntity.SubmBox8;
        }

        if (!ExcludedFields.Contains(Fields.SubmBox9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubmBox9)))
        {
          template.SubmBox9 = ParentEntity.SubmBox9;
        }

        if (!ExcludedFields.Contains(Fields.UseAas) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseAas)))
        {
          template.UseAas = ParentEntity.UseAas;
        }
      }

      /// <summary>
      /// Builds a fresh target, fills it through Into with the current filters, and returns it.
      /// Fields that are filtered out keep whatever the new instance started with.
      /// </summary>
      public SystemVatSubmission AsSystemVatSubmission()
      {
        // With a context, the new entity comes from the source's CompanyDatabase, which the cast
        // requires ParentContext to be. Without one, the parameterless constructor is used, so
        // there is no context and no defaults are set. Unselected strings stay null, decimals stay
        // zero and the required dates stay at DateTime's default.
        var entity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSystemVatSubmission(false, true) : new SystemVatSubmission();

        Into(entity);

        return entity;
      }
    }
  }
}

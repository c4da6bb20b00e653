/*
 * Defines the Entity Framework Core context for the staging database and exposes segment rows and
 * segment text alarms. The options come in through the constructor. StagingRepository builds them
 * per tenant with a MySQL-family provider and creates a fresh context on each call.
 * OnModelCreating sets keys, lengths, Unicode flags, required columns and column names that differ
 * from property names. Properties it does not list keep EF conventions: the column takes the
 * property name, and nullability follows the CLR type.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace eService.Data.Staging.Models
{
    public class eServiceStagingContext : DbContext
    {
        /// <summary>
        /// Takes ready-built options, so the caller chooses the connection string and provider.
        /// </summary>
        public eServiceStagingContext(DbContextOptions<eServiceStagingContext> options) : base(options)
        {
        }

        /// <summary>
        /// No ToTable call is made for MstSegmentData, so by convention its table name comes from
        /// this property name.
        /// </summary>
        public virtual DbSet<MstSegmentData> MstSegmentData { get; set; }
        public virtual DbSet<MstSegmentTextAlarm> MstSegmentTextAlarms { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MstSegmentData>(entity =>
            {
                // Single-column key. No unique index on Company, Sono and Sosno is configured
                // here.
                entity.HasKey(e => e.SegmentDataId);

                entity.Property(e => e.AddressM).HasMaxLength(50);

                entity.Property(e => e.ApartNo).HasMaxLength(50);

                entity.Property(e => e.Area).HasMaxLength(10);

                // Explicit column name BOParts, which differs from the property name only in
                // letter case.
                entity.Property(e => e.Boparts).HasColumnName("BOParts");

                entity.Property(e => e.City).HasMaxLength(50);

                // IsUnicode(false) selects a non-Unicode string column type, and HasMaxLength sets
                // its length, 10 characters in this case.
                entity.Property(e => e.CompClass)
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.CompDesc)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // One of four required string columns on this entity, with CreatedBy, ServCntr and
                // Sono. Saving one of them as null breaks the column's NOT NULL constraint.
                entity.Property(e => e.Company)
                    .IsRequired()
                    .HasMaxLength(6)
                    .IsUnicode(false);

                entity.Property(e => e.Country).HasMaxLength(50);

                entity.Property(e => e.County).HasMaxLength(10);

                entity.Property(e => e.CountyDesc).HasMaxLength(30);

                entity.Property(e => e.CreatedBy)
                    .IsRequired()
                    .HasMaxLength(9)
                    .IsUnicode(false);

                // Explicit datetime type. DateTime properties not listed, such as CreationDate,
                // use the provider's default mapping.
                entity.Property(e => e.CreatedOn).HasColumnType("datetime");

                entity.Property(e => e.CustCode)
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.CustContact)
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.CustName)
                    .HasMaxLength(35)
                    .IsUnicode(false);

                entity.Property(e => e.CustUnit)
                    .HasMaxLength(16)
                    .IsUnicode(false);

                entity.Property(e => e.Edate)
                    .HasColumnType("datetime")
                    .HasColumnName("EDate");

                entity.Property(e => e.EquipDesc)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ForemanCode)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.ForemanName).HasMaxLength(100);

                entity.Property(e => e.InvToCustCode)
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.InvToCustName)
                    .HasMaxLength(35)
                    .IsUnicode(false);

                entity.Property(e => e.JobCode)
                    .HasMaxLength(8)
                    .IsUnicode(false);

                entity.Property(e => e.JobDesc)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                // Fixed-length char(6) column type given directly, rather than a length plus a
                // Unicode flag; ServCntr uses the same type.
                entity.Property(e => e.Mfg)
                    .HasColumnType("char(6)");

                entity.Property(e => e.MfgDesc)
                    .HasMaxLength(30)
                    .IsUnicode(false);

                entity.Property(e => e.Model)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ModelDesc)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.ModifiedBy)
                    .HasMaxLength(9)
                    .IsUnicode(false);

                entity.Property(e => e.ModifiedOn).HasColumnType("datetime");

                entity.Property(e => e.PrmsDate)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.Sdate)
                    .HasColumnType("datetime")
                    .HasColumnName("SDate");

                entity.Property(e => e.SegDesc)
                    .HasMaxLength(50)
                    .IsUnicode(false);

                entity.Property(e => e.SerialNo)
                    .HasMaxLength(21)
                    .IsUnicode(false);

                entity.Property(e => e.ServCntr)
                    .IsRequired()
                    .HasColumnType("char(6)");

                entity.Property(e => e.ServCntrDesc).HasMaxLength(50);

                entity.Property(e => e.ServPlanning)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                // Required, at most 9 characters, stored in column SONo. MstSegmentTextAlarm maps
                // the same property with a limit of 10.
                entity.Property(e => e.Sono)
                    .IsRequired()
                    .HasMaxLength(9)
                    .IsUnicode(false)
                    .HasColumnName("SONo");

                // Only the column name is set. The int type and the required flag follow from the
                // non-nullable property.
                entity.Property(e => e.Sosno).HasColumnName("SOSNo");

                entity.Property(e => e.State).HasMaxLength(10);

                entity.Property(e => e.Status)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.TechCode)
                    .HasMaxLength(20)
                    .IsUnicode(false);

                entity.Property(e => e.TechName).HasMaxLength(100);

                entity.Property(e => e.UnitNo)
                    .HasMaxLength(16)
                    .IsUnicode(false);

                entity.Property(e => e.ZipCode).HasMaxLength(10);

                entity.Property(e => e.Warranty).HasMaxLength(20);
            });

            // The alarm entity has no surrogate id and is identified purely by the segment it
            // belongs to.
            modelBuilder.Entity<MstSegmentTextAlarm>(entity =>
            {
                // Composite key of Company, Sono and Sosno, so each segment has at most one alarm
                // row; the constraint name is set explicitly.
                entity.HasKey(e => new { e.Company, e.Sono, e.Sosno })
                    .HasName("PK_ServiceSegmentStaging");

                // Table name given explicitly, unlike MstSegmentData, which relies on convention.
                entity.ToTable("mstSegmentTextAlarms");

                // Company allows 10 characters here, against 6 in MstSegmentData.
                entity.Property(e => e.Company)
                    .HasMaxLength(10)
                    .IsUnicode(false);

                entity.Property(e => e.Sono)
                    .HasMaxLength(10)
                    .IsUnicode(false)
                    .HasColumnName("SONo");

                entity.Property(e => e.Sosno).HasColumnName("SOSNo");

                // AlarmJson and ComplaintText have no length, so they take the provider's default
                // type for unbounded strings, non-Unicode.
                entity.Property(e => e.AlarmJson).IsUnicode(false);

                entity.Property(e => e.ComplaintText).IsUnicode(false);

                entity.Property(e => e.LastModifiedDate).HasColumnType("datetime");
            });
        }
    }
}

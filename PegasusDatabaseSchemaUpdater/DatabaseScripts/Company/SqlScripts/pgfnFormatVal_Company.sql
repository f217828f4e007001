-- A raw value as money: scaled by its first decimal places when a check code is given, else by its second
-- (a count other than 0, 1 or 3 to 6 scales as 2).
IF OBJECT_ID('pgfnFormatVal') IS NOT NULL
    DROP FUNCTION pgfnFormatVal
GO
CREATE FUNCTION pgfnFormatVal (@tnRawVal decimal(28, 6), @tcCheck varchar(10), @tnFirstDps decimal(28, 6), @tnSecondDps decimal(28, 6))
RETURNS decimal(28, 6)
AS
BEGIN
    DECLARE @dps decimal(28, 6)
    SET @dps = CASE WHEN ISNULL(@tcCheck, '') = '' THEN @tnSecondDps ELSE @tnFirstDps END
    RETURN @tnRawVal * CASE @dps WHEN 0 THEN 1.000000 WHEN 1 THEN 0.100000 WHEN 3 THEN 0.001000 WHEN 4 THEN 0.000100
        WHEN 5 THEN 0.000010 WHEN 6 THEN 0.000001 ELSE 0.010000 END
END
GO

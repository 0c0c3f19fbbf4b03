--[fn_GetListItem]
CREATE FUNCTION [dbo].[fn_GetListItem] (@List nvarchar(max), @Separator nvarchar(1), @Index int)
RETURNS nvarchar(max)
AS
BEGIN
	DECLARE @Count int, @Next int
	SET @Count = 1
	SET @Next = CHARINDEX(@Separator, @List)
	WHILE @Count < @Index AND @Next > 0
	BEGIN
		SET @List = SUBSTRING(@List, @Next + 1, DATALENGTH(@List))
		SET @Count = @Count + 1
		SET @Next = CHARINDEX(@Separator, @List)
	END
	IF @Count < @Index RETURN NULL
	IF @Next > 0 RETURN LEFT(@List, @Next - 1)
	RETURN @List
END
--END
GO
--[fn_GetListItemCount]
CREATE FUNCTION [dbo].[fn_GetListItemCount] (@List nvarchar(max), @Separator nvarchar(1))
RETURNS int
AS
BEGIN
	IF @List IS NULL RETURN 0
	RETURN LEN(@List + N'x') - LEN(REPLACE(@List, @Separator, N'') + N'x') + 1
END
--END
GO
--[fn_IsCustomDataEXInRange]
CREATE FUNCTION [dbo].[fn_IsCustomDataEXInRange] (@CustomDataEXID int, @ValueFrom nvarchar(1000), @ValueTo nvarchar(1000))
RETURNS bit
AS
BEGIN
	DECLARE @DataTypeName nvarchar(50), @Result bit
	SET @Result = 0
	SELECT @DataTypeName = c.DataTypeName FROM tbl_CDEX_CUSTOMDATADATA v INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID WHERE v.ID = @CustomDataEXID
	IF @DataTypeName = N'Int32'
		SELECT @Result = 1 FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID AND ISNULL(ValueInt, 0) BETWEEN CAST(@ValueFrom AS int) AND CAST(@ValueTo AS int)
	ELSE IF @DataTypeName = N'Int64'
		SELECT @Result = 1 FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID AND ISNULL(ValueLong, 0) BETWEEN CAST(@ValueFrom AS bigint) AND CAST(@ValueTo AS bigint)
	ELSE IF @DataTypeName = N'Double'
		SELECT @Result = 1 FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID AND ISNULL(ValueDouble, 0) BETWEEN CAST(@ValueFrom AS float) AND CAST(@ValueTo AS float)
	ELSE IF @DataTypeName = N'DateTime'
		SELECT @Result = 1 FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID AND ValueDate BETWEEN CAST(@ValueFrom AS datetime) AND CAST(@ValueTo AS datetime)
	ELSE
		SELECT @Result = 1 FROM tbl_CDEX_CUSTOMDATADATA WHERE ID = @CustomDataEXID AND ValueString BETWEEN @ValueFrom AND @ValueTo
	RETURN @Result
END
--END
GO
--[fn_DocumentMatchesAllWords]
CREATE FUNCTION [dbo].[fn_DocumentMatchesAllWords] (@DocInfoID int, @Words nvarchar(1000))
RETURNS bit
AS
BEGIN
	DECLARE @Count int, @Index int, @Word nvarchar(1000)
	SET @Count = dbo.fn_GetListItemCount(@Words, N' ')
	SET @Index = 1
	WHILE @Index <= @Count
	BEGIN
		SET @Word = dbo.fn_GetListItem(@Words, N' ', @Index)
		IF @Word <> N'' AND NOT EXISTS (SELECT 1 FROM tbl_DOCINFOXCUSTOMDATAEX l INNER JOIN tbl_CDEX_CUSTOMDATADATA v ON v.ID = l.CustomDataEXID
			INNER JOIN tbl_CDEX_CUSTOMDATACOLUMNS c ON c.ID = v.CustomDataColumnID WHERE l.DocInfoID = @DocInfoID AND c.IsQueryable = 1 AND v.ValueString LIKE N'%' + @Word + N'%')
			RETURN 0
		SET @Index = @Index + 1
	END
	RETURN CASE WHEN @Count > 0 THEN 1 ELSE 0 END
END
--END
GO

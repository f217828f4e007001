-- Permissions of table [hsltrn]: the roles get no grants beyond their membership.
SELECT ''

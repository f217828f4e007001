-- Permissions of table [htrtrn]: the roles get no grants beyond their membership.
SELECT ''

-- Permissions of table [habtrn]: the roles get no grants beyond their membership.
SELECT ''

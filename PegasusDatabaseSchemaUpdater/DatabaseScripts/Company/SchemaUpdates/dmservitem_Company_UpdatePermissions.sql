-- Permissions of table [dmservitem]: the roles get no grants beyond their membership.
SELECT ''

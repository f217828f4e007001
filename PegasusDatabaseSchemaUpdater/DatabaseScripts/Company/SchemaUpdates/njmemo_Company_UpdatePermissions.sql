-- Permissions of table [njmemo]: the roles get no grants beyond their membership.
SELECT ''

-- Permissions of table [cware]: the roles get no grants beyond their membership.
SELECT ''

-- Permissions of table [iwxhead]: the roles get no grants beyond their membership.
SELECT ''
